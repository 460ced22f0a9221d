using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace OBDAFEN.TcpIp
{

    /// <summary>
    /// Provides a declarative way to register Toolbox items for assemblies that are singed with strong name and have all their needed references also signed with strong name.
    /// </summary>
    [ComVisible(false)]
    [AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class ProvideToolboxControlAttribute : RegistrationAttribute
    {
        //Bool Determines if Toolbox control is a WPF control
        private readonly bool _areWPFControls;
        //Stores Toolbox control name
        private readonly string _toolboxControlName;

        //Constructor that controls the creation (naming)of Toolbox controls and if it is a WPF control or not
        public ProvideToolboxControlAttribute(string name, bool areWPFControls)
        {
            if (name == null)
            {
                //error if name is null
                throw new ArgumentNullException("name");
            }

            //Creating a toolbox control name
            _toolboxControlName = name;
            _areWPFControls = areWPFControls;
        }

        /// <summary>
        /// Creates or removes the subkeys and file association in the Visual Studio Toolbox, as required to register a Toolbox component.
        /// </summary>
        /// <param name="context"></param>
        public override void Register(RegistrationContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            //Using the Register Context object to get Toolbox Control class and name.
            using (Key key = context.CreateKey(string.Format(CultureInfo.InvariantCulture, "ToolboxControls\\{0}\\ToolboxControlInfo", context.ComponentType.Assembly.FullName)))
            {
                // The default value of ToolboxControlInfo holds the name the toolbox shows for the
                // control.
                key.SetValue(string.Empty, _toolboxControlName);
                // CodeBase stores the path supplied by the registration context.
                key.SetValue("CodeBase", context.CodeBase);
                if (_areWPFControls)
                {
                    // This value is written only when the WPF flag is set; otherwise the key has
                    // no WPF value at all.
                    key.SetValue("WPF", "Yes");
                }
            }
        }

        /// <summary>
        /// Unregisters this toolbox control, removing the 
        /// control's information from the registry.
        /// </summary>
        /// <param name="context">
        /// An instance of the <see cref="RegistrationContext"/>
        /// class used to efficiently manipulate the registry, where needed,
        /// for tasks such as reading values and opening and creating
        /// keys.
        /// </param>
        public override void Unregister(RegistrationContext context)
        {
            // A null context is ignored here, whereas Register throws for it.
            if (context != null)
            {
                // This path must match the one Register builds. The key name holds
                // Assembly.FullName, so it changes whenever the assembly version or strong-name
                // key changes.
                context.RemoveKey(string.Format(CultureInfo.InvariantCulture, "ToolboxControls\\{0}\\ToolboxControlInfo", context.ComponentType.Assembly.FullName));
            }
        }
    }

}
