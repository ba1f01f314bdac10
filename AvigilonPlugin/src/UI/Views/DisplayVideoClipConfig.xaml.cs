using System.Xml;
using System.Xml.Linq;
using System.Windows.Controls;
using AvigilonPlugin.Actions;

namespace AvigilonPlugin.UI.Views
{
    /// <summary>
    /// Interaction logic for DisplayVideoClipConfig.xaml: edits the time of a display video clip
    /// action, which may be a plug-in variable's token that is put in when the action runs.
    /// </summary>
    public partial class DisplayVideoClipConfig : UserControl
    {
        private readonly DisplayVideoClipAction _action;

        public DisplayVideoClipConfig(DisplayVideoClipAction action)
        {
            InitializeComponent();
            _action = action ?? new DisplayVideoClipAction();
            _retrievalTime.Text = XmlConvert.ToString(_action.RetrievalTime, XmlDateTimeSerializationMode.Utc);
        }

        /// <summary>
        /// The action's configuration XML with the time as entered.
        /// </summary>
        public XDocument ToXml
        {
            get
            {
                XDocument xml = _action.ToXml();
                xml.Root.Element("retrievaltime").Value = _retrievalTime.Text.Trim();
                return xml;
            }
        }
    }
}
