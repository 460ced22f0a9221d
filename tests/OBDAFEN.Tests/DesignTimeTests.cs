/*
 * Checks the design-time behaviour of the four TCP/UDP controls. Their package-marker converters,
 * found through TypeDescriptor, must turn each enum value into its display text and back, and must
 * list every value. Their toolbox attribute is registered and unregistered against a
 * RecordingContext, which keeps keys, values and removals in lists instead of the registry. The
 * collapse test shows all four controls on a form. It then checks that Collapse shrinks each
 * control to its first tab header plus its status strip, and that clearing Collapse brings back
 * the old height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using OBDAFEN.TcpIp;
using Xunit;

namespace OBDAFEN.Tests
{
    /// <summary>
    /// What the designer and Visual Studio use: the property-grid converters, the toolbox
    /// registration, and the collapse switch.
    /// </summary>
    [Collection("UI")]
    public class DesignTimeTests
    {
        [Fact]
        public void ConvertersShowAndReadBackEachValue()
        {
            // The converters as the property grid finds them, through the properties.
            var props = TypeDescriptor.GetProperties(typeof(vmTcpServer));
            var header = props["PackageHeader"].Converter;
            var tailer = props["PackageTailer"].Converter;
            // The keys are boxed values of two enum types, so PackageHeader.None and
            // PackageTailer.None are separate keys: boxed enums of different types are never
            // equal.
            var names = new Dictionary<object, string>
            {
                { PackageHeader.None, "None" },
                { PackageHeader.STX, "STX(0x02)" },
                { PackageTailer.None, "None" },
                { PackageTailer.ETX, "ETX(0x03)" },
                { PackageTailer.CR, "CR(0x0D)" },
                { PackageTailer.LF, "LF(0x0A)" },
                { PackageTailer.CRLF, "CR,LF(0x0D,0x0A)" }
            };
            foreach (var pair in names)
            {
                var converter = pair.Key is PackageHeader ? header : tailer;
                Assert.Equal(pair.Value, converter.ConvertToString(pair.Key));
                Assert.True(converter.CanConvertFrom(typeof(string)));
                // The display text must read back to the same value, e.g. "CR,LF(0x0D,0x0A)" gives
                // PackageTailer.CRLF.
                Assert.Equal(pair.Key, converter.ConvertFromString(pair.Value));
            }
            // The sequences are compared in order, so the standard values must follow
            // Enum.GetValues exactly.
            Assert.Equal(Enum.GetValues(typeof(PackageHeader)).Cast<object>(), header.GetStandardValues().Cast<object>());
            Assert.Equal(Enum.GetValues(typeof(PackageTailer)).Cast<object>(), tailer.GetStandardValues().Cast<object>());
        }

        [Fact]
        public void ToolboxAttributeRegistersAndUnregistersEachControl()
        {
            foreach (var type in new[] { typeof(vmTcpServer), typeof(vmTcpClient), typeof(vmUdpServer), typeof(vmUdpClient) })
            {
                // Single fails when the attribute is missing or repeated; the cast exposes
                // Register and Unregister.
                var attribute = (RegistrationAttribute)type.GetCustomAttributes(typeof(ProvideToolboxControlAttribute), true).Single();
                // The code base is a made-up file URL that must reach the CodeBase value
                // unchanged.
                var context = new RecordingContext(type, "file:///opt/OBDAFEN/OBDAFEN.dll");
                string keyName = "ToolboxControls\\" + type.Assembly.FullName + "\\ToolboxControlInfo";

                attribute.Register(context);
                // Only top-level keys are recorded, so registration must create exactly one.
                var key = context.Keys.Single();
                Assert.Equal(keyName, key.Name);
                Assert.Equal("OBDAFEN Controls", key.Values[""]);
                Assert.Equal("file:///opt/OBDAFEN/OBDAFEN.dll", key.Values["CodeBase"]);
                Assert.False(key.Values.ContainsKey("WPF"));
                Assert.True(key.Closed);

                attribute.Unregister(context);
                // All three removal overrides add to Removed, so any removal other than this key
                // makes the lists differ.
                Assert.Equal(new[] { keyName }, context.Removed);
            }
            Assert.Throws<ArgumentNullException>(() => new ProvideToolboxControlAttribute("x", false).Register(null));
        }

        [Fact]
        public void CollapseKeepsTabRowAndStatusStripAndRestoresHeight()
        {
            // The clients aim at port 1 because this test never connects; only the servers need
            // free ports.
            var controls = new Control[]
            {
                Host.TcpServer(Host.FreeTcpPort()), Host.TcpClient("127.0.0.1", 1),
                Host.UdpServer(Host.FreeUdpPort()), Host.UdpClient("127.0.0.1", 1)
            };
            using (Host.Show(controls))
            {
                // With dynamic, one loop can set Collapse on all four control types.
                foreach (dynamic c in controls)
                {
                    Control control = c;
                    int height = control.Height;
                    var tabs = Find<TabControl>(control);
                    var status = Find<StatusStrip>(control);

                    c.Collapse = true;
                    Assert.True(c.Collapse);
                    // Worked example: a first tab header ending at 24 and a 22-pixel strip give a
                    // collapsed height of 46.
                    Assert.Equal(tabs.GetTabRect(0).Bottom + status.Height, control.Height);
                    // A second true keeps the height to restore.
                    c.Collapse = true;
                    c.Collapse = false;
                    Assert.False(c.Collapse);
                    Assert.Equal(height, control.Height);
                }
            }
        }

        /// <summary>
        /// Searches depth-first: each child is tried before its descendants, siblings in Controls
        /// order; null when none matches.
        /// </summary>
        static T Find<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                var found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The registration context Visual Studio hands in, recording keys instead of writing the
        /// registry.
        /// </summary>
        class RecordingContext : RegistrationAttribute.RegistrationContext
        {
            readonly Type type;
            readonly string codeBase;
            public readonly List<RecordingKey> Keys = new List<RecordingKey>();
            public readonly List<string> Removed = new List<string>();

            public RecordingContext(Type type, string codeBase)
            {
                this.type = type;
                this.codeBase = codeBase;
            }

            /// <summary>
            /// Every key the attribute creates is kept, in the order it was created.
            /// </summary>
            public override RegistrationAttribute.Key CreateKey(string name)
            {
                var key = new RecordingKey(name);
                Keys.Add(key);
                return key;
            }

            public override void RemoveKey(string name) => Removed.Add(name);
            public override void RemoveKeyIfEmpty(string name) => Removed.Add(name);
            /// <summary>
            /// A value removal is recorded as "key|value", so it can't be mistaken for a key
            /// removal.
            /// </summary>
            public override void RemoveValue(string keyname, string valuename) => Removed.Add(keyname + "|" + valuename);
            /// <summary>
            /// Paths pass through unescaped, so the expected key name needs no escaping.
            /// </summary>
            public override string EscapePath(string str) => str;
            public override string CodeBase => codeBase;
            public override string ComponentPath => "";
            public override Type ComponentType => type;
            public override string InprocServerPath => "";
            public override TextWriter Log => TextWriter.Null;
            public override RegistrationMethod RegistrationMethod => RegistrationMethod.CodeBase;
            public override string RootFolder => "";
        }

        class RecordingKey : RegistrationAttribute.Key
        {
            public readonly string Name;
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public bool Closed;

            public RecordingKey(string name)
            {
                Name = name;
            }

            public override void Close() => Closed = true;
            /// <summary>
            /// Subkeys are not added to Keys, so nothing written under a subkey is seen by the
            /// test.
            /// </summary>
            public override RegistrationAttribute.Key CreateSubkey(string name) => new RecordingKey(Name + "\\" + name);
            public override void SetValue(string valueName, object value) => Values[valueName] = value;
        }
    }
}
