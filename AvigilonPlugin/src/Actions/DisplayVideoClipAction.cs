/*
 * Represents a request to show recorded video: a retrieval time plus a pre-event count and a
 * post-event count, converted to and from an XML action document. ToXml writes the numeric action
 * type, the retrieval time and, when needed, the two counts as children of an action element.
 * CreateFromXML reads the same child names from whatever root element the document has. Missing
 * counts fall back to the 30 default. The retrieval time is always kept in UTC by the property
 * setter, so every path that builds an instance converts it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Timers;
using System.Xml.Linq;
using AvigilonPlugin.Enums;
using NLog;

namespace AvigilonPlugin.Actions
{
    /// <summary>
    /// Video Action for displaying recorded video.
    /// </summary>
    public class DisplayVideoClipAction : VideoActionBase
    {
        #region Private Fields

        /// <summary>
        /// Element name shared by ToXml and CreateFromXML, so writing and reading stay in step.
        /// </summary>
        private const string XML_RETRIEVAL_TIME = "retrievaltime";
        /// <summary>
        /// Default for both counts, used by the shorter constructors and by CreateFromXML when a
        /// preevent or postevent element is absent.
        /// </summary>
        private const int ClipDefaultIntervalTime = 30;
        /// <summary>
        /// Only the RetrievalTime setter writes this field, so it always holds a UTC value.
        /// </summary>
        private DateTime _RetrievalTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Default NetworkStorage interval video clip
        /// </summary>
        public DisplayVideoClipAction()
            : this(DateTime.Now, ClipDefaultIntervalTime, ClipDefaultIntervalTime)
        {
        }

        /// <summary>
        /// Default NetworkStorage interval video clip
        /// </summary>
        public DisplayVideoClipAction(DateTime retrievalTime)
            : this(retrievalTime, ClipDefaultIntervalTime, ClipDefaultIntervalTime)
        {
        }

        /// <summary>
        /// Custom NetworkStorage interval video clip
        /// </summary>
        public DisplayVideoClipAction(DateTime retrievalTime, int preevent, int postevent)
        {
            // Assigned through the property rather than the field so the value is converted to UTC
            // here as well.
            RetrievalTime = retrievalTime;
            PreEvent = preevent;
            PostEvent = postevent;
        }

        #endregion

        #region Properties

        public DateTime RetrievalTime
        {
            get { return _RetrievalTime; }
            // ToUniversalTime treats Local and Unspecified values as local time and shifts them,
            // while a Utc value passes unchanged. A time parsed by CreateFromXML comes back as
            // local and is shifted back to UTC here.
            set { _RetrievalTime = value.ToUniversalTime(); }
        }

        public int PreEvent { get; set; }

        public int PostEvent { get; set; }

        #endregion

        #region Public Methods

        public override XDocument ToXml()
        {
            object[] evElements = null;
            // The pair is written if either count is zero or more, and left out only when both are
            // negative. For example, PreEvent -1 with PostEvent 10 still writes both elements,
            // including preevent -1. When both are negative, evElements stays null, and XElement
            // skips null content.
            if (PreEvent >= 0 || PostEvent >= 0)
            {
                evElements = new object[]
                             {new XElement("preevent", PreEvent), new XElement("postevent", PostEvent)};
            }
            // The action type is written as its short code, the form
            // VideoActionBase.ParseActionType compares against. The UTC retrieval time is written
            // in XML date-time form.
            XDocument retVal = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                             new XElement(XML_Action,
                                                          new XElement(XML_ActionType,
                                                                       (short)
                                                                       VideoAction.DisplayVideoClip),
                                                          new XElement(XML_RETRIEVAL_TIME,
                                                                       RetrievalTime),
                                                          evElements
                                                 ));
            return retVal;
        }

        #endregion

        #region Static factory methods

        /// <summary>
        ///     Creates an display video clip action from the specified XML configuration file.
        /// </summary>
        /// <param name="actionConfig">The action configuration file.</param>
        /// <returns></returns>
        public static DisplayVideoClipAction CreateFromXML(string actionConfig)
        {
            DisplayVideoClipAction retVal = null;
            // Null or empty text yields null without parsing. Malformed XML makes XDocument.Parse
            // throw, and nothing here catches it.
            if (!string.IsNullOrEmpty(actionConfig)) retVal = CreateFromXML(XDocument.Parse(actionConfig));
            return retVal;
        }

        /// <summary>
        ///     Creates a display VideoClip action from the specified XML configuration.
        /// </summary>
        /// <param name="actionConfig">The action configuration.</param>
        /// <returns></returns>
        public static DisplayVideoClipAction CreateFromXML(XDocument actionConfig)
        {
            DisplayVideoClipAction retVal = null;
            if (actionConfig != null)
            {
                // Children are looked up directly under the root whatever its name, and the
                // actiontype element is not checked here.
                XElement configElement = actionConfig.Root;
                if (configElement != null)
                {
                    DateTime retrievalTime;
                    var preevent = ClipDefaultIntervalTime;
                    var postevent = ClipDefaultIntervalTime;
                    XElement retrievalTimeElement = configElement.Element(XML_RETRIEVAL_TIME);
                    XElement preeventElement = configElement.Element("preevent");
                    XElement posteventElement = configElement.Element("postevent");
                    // A present element replaces the 30 default with whatever TryParse writes into
                    // the variable.
                    if (preeventElement != null)
                    {
                        Int32.TryParse(preeventElement.Value, out preevent);
                    }
                    if (posteventElement != null)
                    {
                        Int32.TryParse(posteventElement.Value, out postevent);
                    }
                    if (retrievalTimeElement != null)
                    {
                        var retrievalTimeValue = retrievalTimeElement.Value;
                        // With AssumeUniversal, a string with no zone is read as UTC. A missing or
                        // unparsable retrieval time makes the whole result null even when the
                        // counts were valid.
                        if (
                            DateTime.TryParse(retrievalTimeValue, null, DateTimeStyles.AssumeUniversal,
                                              out retrievalTime))
                        {
                            retVal = new DisplayVideoClipAction(retrievalTime, preevent, postevent);
                        }
                    }
                }
            }

            return retVal;
        }

        #endregion
    }
}
