namespace Quatevia.Pmsi.Lamda.Metier.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Runtime.CompilerServices;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings) ApplicationSettingsBase.Synchronized(new Settings()));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Settings()
        {
        }

        public static Settings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return defaultInstance;
            }
        }
    }
}
