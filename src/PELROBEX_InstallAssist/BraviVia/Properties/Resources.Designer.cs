namespace BraviVia.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("BraviVia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        internal static byte[] PELROBEX_2013
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2013", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2014
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2014", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2015
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2015", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2016
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2016", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2017
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2017", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2018
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2018", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2019
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2019", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2020
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2020", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2021
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2021", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2022
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2022", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2023
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2023", resourceCulture);
            }
        }

        internal static byte[] PELROBEX_2024
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PELROBEX_2024", resourceCulture);
            }
        }

        internal static byte[] help
        {
            get
            {
                return (byte[])ResourceManager.GetObject("help", resourceCulture);
            }
        }

        internal static byte[] ObjectListView
        {
            get
            {
                return (byte[])ResourceManager.GetObject("ObjectListView", resourceCulture);
            }
        }
    }
}
