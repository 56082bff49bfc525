/*
 * Holds settings for three template slots, each with a file path, a display name, an enabled flag
 * and a read-only flag. The settings control fills it from its inputs, serializes it with
 * System.Text.Json and stores the JSON in the registry under "QuickTemplates". RefreshTemplates
 * copies the values back into the controls. Only public properties are serialized, so the twelve
 * property names form the stored JSON keys. Renaming one would leave earlier saved values unread.
 */
namespace Veldato
{
    class QuickTemplates
    {
        /// <summary>
        /// Each File field holds a full path; the settings UI shows only its file-name part.
        /// </summary>
        private string template1File;
        private string template1Name;
        private bool template1Enabled;
        private bool template1Readonly;
        private string template2File;
        private string template2Name;
        private bool template2Enabled;
        private bool template2Readonly;
        private string template3File;
        private string template3Name;
        private bool template3Enabled;
        private bool template3Readonly;

        public string Template1File
        {
            get { return template1File; }
            set { template1File = value; }
        }

        public bool Template1Enabled
        {
            get { return template1Enabled; }
            set { template1Enabled = value; }
        }

        public bool Template1Readonly
        {
            get { return template1Readonly; }
            set { template1Readonly = value; }
        }

        public string Template2File
        {
            get { return template2File; }
            set { template2File = value; }
        }

        public bool Template2Enabled
        {
            get { return template2Enabled; }
            set { template2Enabled = value; }
        }

        public bool Template2Readonly
        {
            get { return template2Readonly; }
            set { template2Readonly = value; }
        }

        public string Template3File
        {
            get { return template3File; }
            set { template3File = value; }
        }

        public bool Template3Enabled
        {
            get { return template3Enabled; }
            set { template3Enabled = value; }
        }

        public bool Template3Readonly
        {
            get { return template3Readonly; }
            set { template3Readonly = value; }
        }

        public string Template1Name
        {
            get { return template1Name; }
            set { template1Name = value; }
        }

        public string Template2Name
        {
            get { return template2Name; }
            set { template2Name = value; }
        }

        public string Template3Name
        {
            get { return template3Name; }
            set { template3Name = value; }
        }
    }
}
