namespace DordaNia.iContact.WinClient.Properties
{
    using System.Configuration;

    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono stores a setting that still holds its default as an empty value, which reads
            // back as an empty string. Setting each value again before saving stores it as it is.
            this.SettingsSaving += delegate
                                       {
                                           foreach (SettingsPropertyValue value in this.PropertyValues)
                                           {
                                               value.PropertyValue = value.PropertyValue;
                                           }
                                       };
        }
    }
}
