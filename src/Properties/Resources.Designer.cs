namespace New_Menu_Editor.Properties
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        [NonSerialized]
        internal static SmartAssembly.Delegates.GetString getString;
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        static Resources()
        {
            SmartAssembly.HouseOfCards.Strings.CreateGetStringDelegate(typeof(Resources));
        }

        internal Resources()
        {
        }

        internal static Bitmap book_16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xafd), resourceCulture);
            }
        }

        internal static Bitmap comment_box_16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xb0a), resourceCulture);
            }
        }

        internal static Bitmap cross_16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xb1f), resourceCulture);
            }
        }

        internal static Bitmap delete_16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xb2c), resourceCulture);
            }
        }

        internal static Bitmap delete_32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xb39), resourceCulture);
            }
        }

        internal static Bitmap document_comment_above
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xb46), resourceCulture);
            }
        }

        internal static Bitmap document_empty
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xb67), resourceCulture);
            }
        }

        internal static Bitmap document_export_16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xb7c), resourceCulture);
            }
        }

        internal static Bitmap document_export_32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xb95), resourceCulture);
            }
        }

        internal static Bitmap home_page_16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xbae), resourceCulture);
            }
        }

        internal static Bitmap info_rhombus_16
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xbbf), resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager(getString(0xacc), typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static Bitmap tick
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject(getString(0xbd4), resourceCulture);
            }
        }
    }
}
