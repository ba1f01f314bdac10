using System;
using System.Linq;
using System.Xml.Linq;
using AvigilonPlugin.Enums;

namespace AvigilonPlugin.Actions
{
    /// <summary>
    /// Base class of all supported Video actions
    /// </summary>
    public abstract class VideoActionBase
    {

        #region Constants
        //Alarm action xml containers
        public const string XML_ActionType = "actiontype";
        /// <summary>
        /// Root element name shared by every action's ToXml output; CreateFromXML does not check
        /// it, it only reads children of whatever root is present.
        /// </summary>
        public const string XML_Action = "action";

        #endregion

        /// <summary>
        /// When implemented by a class, generates an Xml representation of the object.
        /// </summary>
        /// <returns></returns>
        public abstract XDocument ToXml();


        #region Static factory methods

        /// <summary>
        ///     Validates the alarm action configuration. This method should be implemented by each VideoAction.
        /// </summary>
        /// <param name="actionConfig">The action configuration.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public static bool Validate(string actionConfig, out string errorMessage)
        {
            // Accepts every configuration and always returns an empty message; nothing here
            // inspects the string.
            errorMessage = string.Empty;
            return true;
        }


        /// <summary>
        ///     Validates the alarm action configuration. This method should be implemented by each VideoAction.
        /// </summary>
        /// <param name="actionConfig">The action configuration.</param>
        /// <param name="errorMessage">The error message.</param>
        public static bool Validate(XDocument actionConfig, out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        ///     Creates the video action from the XML configuration.
        /// </summary>
        /// <param name="actionConfig">The XML configuration parsed into an Xdocument.</param>
        /// <returns></returns>
        public static VideoActionBase CreateFromXML(XDocument actionConfig)
        {
            VideoActionBase retVal = null;
            // An absent, non-numeric or unmatched actiontype yields VideoAction.Unknown, which
            // falls through the switch and returns null.
            VideoAction action = ParseActionType(actionConfig);
            switch (action)
            {
                case VideoAction.DisplayVideoClip:
                    retVal = DisplayVideoClipAction.CreateFromXML(actionConfig);
                    break;
                case VideoAction.GotoPreset:
                    retVal = GotoPresetAction.CreateFromXML(actionConfig);
                    break;
                // DisplayLiveVideo is recognised but produces no action object, so callers get
                // null for it as for unknown types.
                case VideoAction.DisplayLiveVideo:
                    break;
            }
            return retVal;
        }

        /// <summary>
        ///     Creates the video action from Xml.
        /// </summary>
        /// <param name="actionConfig">The Xml configuration.</param>
        /// <returns></returns>
        public static VideoActionBase CreateFromXML(string actionConfig)
        {
            VideoActionBase retVal = null;
            if (!string.IsNullOrEmpty(actionConfig))
            {
                // XDocument.Parse throws on malformed XML; only null or empty input is turned into
                // a null result.
                retVal = CreateFromXML(XDocument.Parse(actionConfig));
            }
            return retVal;
        }

        /// <summary>
        /// Parses the actiontype element from the xml configuration
        /// </summary>
        /// <param name="actionConfig">The action config.</param>
        /// <returns></returns>
        private static VideoAction ParseActionType(XDocument actionConfig)
        {
            VideoAction retVal = VideoAction.Unknown;
            if (actionConfig != null)
            {
                XElement configElement = actionConfig.Root;
                if (configElement != null)
                {
                    XElement actionTypeElement = configElement.Element(XML_ActionType);
                    if (actionTypeElement != null)
                    {
                        int actionType = -1;
                        // A non-numeric value leaves the result Unknown rather than throwing.
                        if (int.TryParse(actionTypeElement.Value, out actionType))
                        {
                            foreach (
                                VideoAction action in Enum.GetValues(typeof (VideoAction)))
                            {
                                // Compares through a short cast, so the enum values are expected
                                // to fit in a short; ToXml writes them the same way.
                                if (actionType == (short) action)
                                {
                                    retVal = action;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        #endregion

    }
}
