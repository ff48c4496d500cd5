/*
 * Builds presenters by reflection. When ConfigService.IsDistribGia9 is set, the requested type is
 * swapped for the one named by its GiaControl attribute, if present.
 */
using System;
using RBD.Client.MVP;
using System.Windows.Forms;
using RBD.Common.Interfaces;
using System.Reflection;
using RBD.Client.Common.Attributes;

namespace RBD.Client.MVP
{
   public static class PresenterFactory
   {
      public static IPresenter<T2> Create<T, T2>(Type controlType) 
      {
         Type viewType = CorrectViewType(typeof(T));
         // The chosen type needs a public constructor taking a single Type. The cast to
         // IPresenter<T2> throws if that type does not implement it.
         object obj = Activator.CreateInstance(viewType, new object[] { controlType });
         return (IPresenter<T2>)obj;
      }

      private static Type CorrectViewType(Type type)
      {
         if (ConfigService.IsDistribGia9)
         {
            var attribute = Attribute.GetCustomAttribute(type, typeof(GiaControlAttribute), true) as GiaControlAttribute;
            if (attribute != null)
            {
               return attribute.Type;
            }
         }
         return type;
      }

      static IConfigService ConfigService
      {
         get
         {
            return WinsdorContainer.GetContainer.Resolve<IConfigService>();
         }
      }
   }
}
