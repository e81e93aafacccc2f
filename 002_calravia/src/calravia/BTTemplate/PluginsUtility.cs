using System.Collections;
using System.Windows.Forms;

namespace calravia.BTTemplate
{
    /// <summary>
    /// What a plugin answers its host once its dialog is closed.
    /// </summary>
    public enum Response
    {
        Confirm,
        RemoveRequest
    }

    /// <summary>
    /// Base of the calravia plugins: the host creates one, gives it its data, shows it, then reads
    /// back the data, the description and the response.
    /// </summary>
    public abstract class PluginsUtility
    {
        public string PluginName { get; protected set; }

        public Response GivenResponse { get; protected set; }

        /// <summary>
        /// The dialog that Show opens.
        /// </summary>
        protected Form PlugForm { get; set; }

        public abstract ArrayList IsValid();

        public abstract ArrayList IsValid(ArrayList valuesArray);

        public abstract void SetValues(ArrayList valuesArray);

        public abstract ArrayList GetValues();

        public abstract int GetNumber();

        protected abstract void BuildGraphicalInterface();

        protected abstract void DrawGraphicalInterface();

        public abstract void SetXmlData(string xmlData);

        public abstract string GetXmlData();

        public abstract string GetDescription();

        public abstract void Show();
    }
}
