/*
 * Holds a camera preset number and converts it to and from an XML action document tagged with the
 * GotoPreset action type. The constructor is private, so instances come from the static methods.
 * CreateFromXML parses the presetid child of the root, and GeneratePresetActionXml builds an
 * instance only to serialize it.
 */
using System.Linq;
using System.Xml.Linq;
using AvigilonPlugin.Enums;
using NLog;

namespace AvigilonPlugin.Actions
{
    public class GotoPresetAction : VideoActionBase
    {
        #region private fields

        /// <summary>
        /// Element name shared by ToXml and CreateFromXML.
        /// </summary>
        private const string XML_PresetId = "presetid";

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the preset id.
        /// </summary>
        /// <value>The preset id.</value>
        public int PresetId = -1;
        #endregion

        #region constructors


        /// <summary>
        /// Private: code outside the class gets instances only through CreateFromXML or
        /// GeneratePresetActionXml.
        /// </summary>
        private GotoPresetAction(int presetId)
        {
            PresetId = presetId;
        }

        /// <summary>
        /// No range check is made here; the public PresetId field is written exactly as it stands,
        /// next to the action type's short code.
        /// </summary>
        public override XDocument ToXml()
        {
            XDocument retXml = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                             new XElement(XML_Action,
                                                          new XElement(XML_ActionType,
                                                                       (short) VideoAction.GotoPreset),
                                                          new XElement(XML_PresetId,
                                                                       PresetId)
                                                 ));
            return retXml;
        }



        #endregion

        #region static factory methods


        /// <summary>
        /// Creates the VideoAction from specified XML configuration file
        /// </summary>
        public static GotoPresetAction CreateFromXML(string actionConfig)
        {
            GotoPresetAction retVal = null;
            // Null or empty text yields null. Malformed XML makes XDocument.Parse throw uncaught.
            if (!string.IsNullOrEmpty(actionConfig)) retVal = CreateFromXML(XDocument.Parse(actionConfig));
            return retVal;
        }

        /// <summary>
        /// Creates the VideoAction from specified XML configuration file
        /// </summary>
        public static GotoPresetAction CreateFromXML(XDocument actionConfig)
        {
            GotoPresetAction retVal = null;
            if (actionConfig != null)
            {
                XElement configElement = actionConfig.Root;
                if (configElement != null)
                {
                    XElement presetElement = configElement.Element(XML_PresetId);
                    if (presetElement != null)
                    {
                        string presetIdText = presetElement.Value;
                        int presetId = -1;
                        int.TryParse(presetIdText, out presetId);
                        // Only ids of zero or more produce an action. For example, "5" gives
                        // preset 5, while "-3" parses to -3 and yields null.
                        if (presetId > -1)
                        {
                            retVal = new GotoPresetAction(presetId);
                        }
                    }
                }
            }

            return retVal;
        }

        public static XDocument GeneratePresetActionXml(int presetId)
        {
            // A throwaway instance exists only to reuse ToXml; the id is not validated on this
            // path.
            GotoPresetAction action = new GotoPresetAction(presetId);
            return action.ToXml();
        }

        #endregion

    }
}
