namespace RBD.Resources.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ResourceMashForm.resx и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceMashForm {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceMashForm() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RBD.Resources.Properties.ResourceMashForm", typeof(ResourceMashForm).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класца ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _13_02_blank {
            get {
                object obj = ResourceManager.GetObject("_13_02_blank", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _13_02_blank_gia {
            get {
                object obj = ResourceManager.GetObject("_13_02_blank_gia", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _13_02_blank_gve11 {
            get {
                object obj = ResourceManager.GetObject("_13_02_blank_gve11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _13_02_blank_gve9 {
            get {
                object obj = ResourceManager.GetObject("_13_02_blank_gve9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _18_blank_1 {
            get {
                object obj = ResourceManager.GetObject("_18_blank_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _18_blank_1_gia {
            get {
                object obj = ResourceManager.GetObject("_18_blank_1_gia", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _18_blank_1_gve11 {
            get {
                object obj = ResourceManager.GetObject("_18_blank_1_gve11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _18_blank_2 {
            get {
                object obj = ResourceManager.GetObject("_18_blank_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _18_blank_2_gia {
            get {
                object obj = ResourceManager.GetObject("_18_blank_2_gia", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _18_blank_2_gve11 {
            get {
                object obj = ResourceManager.GetObject("_18_blank_2_gve11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ppe_12_04_blank {
            get {
                object obj = ResourceManager.GetObject("ppe_12_04_blank", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ppe_12_04_blank_gia {
            get {
                object obj = ResourceManager.GetObject("ppe_12_04_blank_gia", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ppe_12_04_blank_gve11 {
            get {
                object obj = ResourceManager.GetObject("ppe_12_04_blank_gve11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ppe_12_04_blank_gve9 {
            get {
                object obj = ResourceManager.GetObject("ppe_12_04_blank_gve9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ppe_13_03_blank {
            get {
                object obj = ResourceManager.GetObject("ppe_13_03_blank", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ppe_13_03_blank_gia {
            get {
                object obj = ResourceManager.GetObject("ppe_13_03_blank_gia", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ppe_13_03_blank_kege {
            get {
                object obj = ResourceManager.GetObject("ppe_13_03_blank_kege", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ppe_13_03_blank_koge {
            get {
                object obj = ResourceManager.GetObject("ppe_13_03_blank_koge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ppe_13_03_blank_selvotor {
            get {
                object obj = ResourceManager.GetObject("ppe_13_03_blank_selvotor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
