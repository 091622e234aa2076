namespace DevelopHelper.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, CompilerGenerated, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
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

        internal static Bitmap btnConnect1
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("btnConnect1", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap btnUnConnect1
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("btnUnConnect1", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap cshp
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("cshp", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap cy
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("cy", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap cz
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("cz", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap db1
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("db1", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap Developer_Icons_0111
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("Developer_Icons_0111", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap each
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("each", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap error
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("error", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap field1
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("field1", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap info
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("info", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap menu_build_project
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("menu_build_project", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap menu_build_solution
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("menu_build_solution", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap menu_cancel_checkout
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("menu_cancel_checkout", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap menu_check_in
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("menu_check_in", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap menu_check_out
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("menu_check_out", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap menu_design
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("menu_design", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap menu_property
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("menu_property", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap menu_save
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("menu_save", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap menu_save1
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("menu_save1", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap menu_source
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("menu_source", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap primarykey1
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("primarykey1", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap property1
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("property1", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap refresh1
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("refresh1", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap save_all
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("save_all", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap table1
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("table1", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap template_solutio_1
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("template_solutio_1", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap template_solutio_2
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("template_solutio_2", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap template_solutio_3
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("template_solutio_3", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap template_solutio_4
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("template_solutio_4", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap template_solutio_5
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("template_solutio_5", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap template_solutio_6
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("template_solutio_6", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        internal static Bitmap warning
        {
            get
            {
                object objectValue = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("warning", resourceCulture));
                return (Bitmap) RuntimeHelpers.GetObjectValue(objectValue);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("DevelopHelper.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }
    }
}
