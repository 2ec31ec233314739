using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Color_Picker.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        public Settings()
        {
        }

        private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("20, 20")]
        [DebuggerNonUserCode]
        public Point ColorPickerLocation
        {
            get
            {
                return (Point)this[IntegrityGuard.DecodeString(1387979116)];
            }
            set
            {
                this[IntegrityGuard.DecodeString(1387979116)] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("0")]
        public int rVal
        {
            get
            {
                return (int)this[IntegrityGuard.DecodeString(1387980627)];
            }
            set
            {
                this[IntegrityGuard.DecodeString(1387980627)] = value;
            }
        }

        [DebuggerNonUserCode]
        [DefaultSettingValue("0")]
        [UserScopedSetting]
        public int gVal
        {
            get
            {
                return (int)this[IntegrityGuard.DecodeString(1387980623)];
            }
            set
            {
                this[IntegrityGuard.DecodeString(1387980623)] = value;
            }
        }

        [DebuggerNonUserCode]
        [DefaultSettingValue("0")]
        [UserScopedSetting]
        public int bVal
        {
            get
            {
                return (int)this[IntegrityGuard.DecodeString(1387980715)];
            }
            set
            {
                this[IntegrityGuard.DecodeString(1387980715)] = value;
            }
        }

        [DefaultSettingValue("Checked")]
        [UserScopedSetting]
        [DebuggerNonUserCode]
        public CheckState alwaysOnTop
        {
            get
            {
                return (CheckState)this[IntegrityGuard.DecodeString(1387978985)];
            }
            set
            {
                this[IntegrityGuard.DecodeString(1387978985)] = value;
            }
        }

        [DefaultSettingValue("Checked")]
        [UserScopedSetting]
        [DebuggerNonUserCode]
        public CheckState exitToTray
        {
            get
            {
                return (CheckState)this[IntegrityGuard.DecodeString(1387978971)];
            }
            set
            {
                this[IntegrityGuard.DecodeString(1387978971)] = value;
            }
        }

        [DefaultSettingValue("True")]
        [DebuggerNonUserCode]
        [UserScopedSetting]
        public bool ColorPickerTopMost
        {
            get
            {
                return (bool)this[IntegrityGuard.DecodeString(1387979188)];
            }
            set
            {
                this[IntegrityGuard.DecodeString(1387979188)] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool CopyHexSign
        {
            get
            {
                return (bool)this[IntegrityGuard.DecodeString(1387979356)];
            }
            set
            {
                this[IntegrityGuard.DecodeString(1387979356)] = value;
            }
        }

        [DebuggerNonUserCode]
        [UserScopedSetting]
        [DefaultSettingValue("16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215")]
        public string CustomColors
        {
            get
            {
                return (string)this[IntegrityGuard.DecodeString(1387978956)];
            }
            set
            {
                this[IntegrityGuard.DecodeString(1387978956)] = value;
            }
        }
    }
}
