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
                return (Bitmap) ResourceManager.GetObject("btnConnect1", resourceCulture);
            }
        }

        internal static Bitmap btnUnConnect1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("btnUnConnect1", resourceCulture);
            }
        }

        internal static Bitmap cshp
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("cshp", resourceCulture);
            }
        }

        internal static Bitmap cy
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("cy", resourceCulture);
            }
        }

        internal static Bitmap cz
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("cz", resourceCulture);
            }
        }

        internal static Bitmap db1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("db1", resourceCulture);
            }
        }

        internal static Bitmap Developer_Icons_0111
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Developer_Icons_0111", resourceCulture);
            }
        }

        internal static Bitmap each
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("each", resourceCulture);
            }
        }

        internal static Bitmap error
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("error", resourceCulture);
            }
        }

        internal static Bitmap field1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("field1", resourceCulture);
            }
        }

        internal static Bitmap info
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("info", resourceCulture);
            }
        }

        internal static Bitmap menu_build_project
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("menu_build_project", resourceCulture);
            }
        }

        internal static Bitmap menu_build_solution
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("menu_build_solution", resourceCulture);
            }
        }

        internal static Bitmap menu_cancel_checkout
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("menu_cancel_checkout", resourceCulture);
            }
        }

        internal static Bitmap menu_check_in
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("menu_check_in", resourceCulture);
            }
        }

        internal static Bitmap menu_check_out
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("menu_check_out", resourceCulture);
            }
        }

        internal static Bitmap menu_design
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("menu_design", resourceCulture);
            }
        }

        internal static Bitmap menu_property
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("menu_property", resourceCulture);
            }
        }

        internal static Bitmap menu_save
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("menu_save", resourceCulture);
            }
        }

        internal static Bitmap menu_save1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("menu_save1", resourceCulture);
            }
        }

        internal static Bitmap menu_source
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("menu_source", resourceCulture);
            }
        }

        internal static Bitmap primarykey1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("primarykey1", resourceCulture);
            }
        }

        internal static Bitmap property1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("property1", resourceCulture);
            }
        }

        internal static Bitmap refresh1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("refresh1", resourceCulture);
            }
        }

        internal static Bitmap save_all
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("save_all", resourceCulture);
            }
        }

        internal static Bitmap table1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("table1", resourceCulture);
            }
        }

        internal static Bitmap template_solutio_1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("template_solutio_1", resourceCulture);
            }
        }

        internal static Bitmap template_solutio_2
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("template_solutio_2", resourceCulture);
            }
        }

        internal static Bitmap template_solutio_3
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("template_solutio_3", resourceCulture);
            }
        }

        internal static Bitmap template_solutio_4
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("template_solutio_4", resourceCulture);
            }
        }

        internal static Bitmap template_solutio_5
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("template_solutio_5", resourceCulture);
            }
        }

        internal static Bitmap template_solutio_6
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("template_solutio_6", resourceCulture);
            }
        }

        internal static Bitmap warning
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("warning", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("DevelopHelper.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
