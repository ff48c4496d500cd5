/*
 * Checks one row against the validation attributes on its properties and records the outcome in
 * the supplied DomainErrorItem. For each property it takes the primary key value as the item Id.
 * For properties that carry result-set or single-property validators, it collects their error
 * strings into a FieldErrorItem. Result-set validators also get the whole items array and, when
 * set, the value of a grouping property, so they can judge the row against the others.
 */
using System;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain.Base;
using RBD.Client.Domain;
using Castle.ActiveRecord;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace RBD.Client.Common
{  
    /// <summary>
    ///Класс проверки доменного объекта на зваполенность перед сохранением  
    /// </summary>
    public static class DomainValidator
    {
        /// <summary>Проверить доменный объект на заполненность
        /// </summary>
        public static void Validate(object row, RBD.Client.Common.Entity.Reporting.DomainErrorItem errorItem, object[] items,
       System.Reflection.PropertyInfo[] properties)
        {

            // Cleared first so that a reused errorItem keeps no Id from an earlier row when no
            // property carries PrimaryKeyAttribute.
            errorItem.Id = null;
            //проходим по всем свойствам класса
            foreach (System.Reflection.PropertyInfo p in properties)
            {

                // попутно находим Id для этого класса
                object[] primKeys = p.GetCustomAttributes(typeof(PrimaryKeyAttribute), true);
                if (primKeys.Length > 0)
                {
                    // The key value is unboxed straight to Guid, so the key property must hold a
                    // Guid; if several properties are keys, the last one read wins.
                    errorItem.Id = (Guid)p.GetValue(row, null);
                }
                object[] customAttributes = p.GetCustomAttributes(typeof(CustomResultSetValidator), true);
                object[] customPropAttribute = p.GetCustomAttributes(typeof(CustomPropertyValidator), true);
                if (customAttributes.Length > 0 || customPropAttribute.Length > 0)
                {
                    FieldErrorItem fieldErrorItem = new FieldErrorItem();
                    fieldErrorItem.FieldName = p.Name;
                    fieldErrorItem.FieldDescription = "<Наименование поля не задано>";
                    object[] descriptions = p.GetCustomAttributes(typeof(DescriptionAttribute), true);
                    if (descriptions.Length > 0)
                    {
                        fieldErrorItem.FieldDescription = (descriptions[0] as DescriptionAttribute).Description;
                    }
                    fieldErrorItem.FieldDescription = "<b>" + fieldErrorItem.FieldDescription + "</b>";

                    if (customAttributes.Length > 0)
                    {
                        foreach (object customAttr in customAttributes)
                        {
                            // GroupColumn names another property of the same row; that property's
                            // value is read by name and passed on, or null is passed when no group
                            // column is set.
                            object objValue = (customAttr as ICustomResultSetValidator).GroupColumn == null?null:row.GetType().GetProperty(
                                (customAttr as ICustomResultSetValidator).GroupColumn).
     
                                GetValue(row, null);
                                
                            string error = (customAttr as ICustomResultSetValidator).Validate(p, p.GetValue(row, null), objValue, items);
                                
                            if (error != null)
                            {
                                fieldErrorItem.ErrorList.Add(error);
                            }
                        }
                    }
                    if (customPropAttribute.Length > 0)
                    {
                        foreach (object customAttr in customPropAttribute)
                        {
                            string error = (customAttr as ICustomPropertyValidator).Validate(p.GetValue(row, null));
                            if (error != null)
                            {
                                fieldErrorItem.ErrorList.Add(error);
                            }
                        }
                    }
                    // Added whenever the property has a validator, even if ErrorList stayed empty,
                    // so callers must check ErrorList rather than count entries.
                    errorItem.FieldErrorList.Add(fieldErrorItem);
                }
            }
        }
    }
}
