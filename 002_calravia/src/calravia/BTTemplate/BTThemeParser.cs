namespace calravia.BTTemplate
{
    /// <summary>
    /// The application's one theme parser, shared by every plugin.
    /// </summary>
    public class BTThemeParser
    {
        private static BTThemeParser _instance;

        private BTThemeParser()
        {
        }

        public static BTThemeParser GetInstance()
        {
            if (_instance == null)
                _instance = new BTThemeParser();
            return _instance;
        }
    }
}
