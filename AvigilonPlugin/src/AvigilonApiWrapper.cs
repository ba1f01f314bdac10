/*
 * Connects to NVR servers through the control center held on a ServerModel, lists their cameras as
 * XML nodes, and shows live or recorded video from one camera inside a Windows Forms control given
 * by handle. TestLogin is the step the other methods fall back on: they call it when the server
 * has no NVR, then look up camera entities by id in polling loops that give up after one to three
 * seconds. ReplayVideo and PlayLiveVideo create a stream group, wait for a stream window, hand it
 * to a new ImagePanel docked in the target control on that control's UI thread, and start
 * playback. Both keep the latest window and panel in public properties that each call overwrites.
 * CreateVideoClip blocks its calling thread while manual recording runs.
 */
using System;
using System.Xml.Linq;
using TorreVio;
using AvigilonPlugin.Enums;
using AvigilonPlugin.Models;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using NLog;
using System.Drawing;


namespace AvigilonPlugin
{
    public class AvigilonApiWrapper : IAvigilonAPIWrapper
    {
        /// <summary>
        /// Set to null at the start of each play call, so after a call it holds only that call's
        /// window, or null if none was obtained.
        /// </summary>
        public IStreamWindow m_streamWindow { get; set; }
        public ImagePanel m_imagePanel { get; set; }

        /// <summary>
        /// Has the same signature as setControl so that method can marshal itself to the UI thread
        /// through Control.Invoke.
        /// </summary>
        private delegate void controlDelegate(ImagePanel imagePanel, IStreamWindow streamWindow, IntPtr videoPictureBoxHandle);

        public AvigilonApiWrapper()
        {
            m_streamWindow = null;
        }

        /// <summary>
        /// When called off the control's UI thread, re-enters itself through Invoke, which waits
        /// until the UI thread has run it. The panel is then added and docked on that thread, as
        /// Windows Forms requires for child controls.
        /// </summary>
        private void setControl(ImagePanel imagePanel, IStreamWindow streamWindow, IntPtr videoPictureBoxHandle)
        {
            Control c = Control.FromHandle(videoPictureBoxHandle);
            if (c.InvokeRequired)
            {
                c.Invoke(new controlDelegate(setControl), imagePanel, streamWindow, videoPictureBoxHandle);
            }
            else
            {
                c.Controls.Add(imagePanel);
                imagePanel.DefaultMouseBehavior = false;
                imagePanel.StreamWindow = streamWindow;
                imagePanel.Visible = true;
                imagePanel.Dock = DockStyle.Fill;
            }
        }
        /// <summary>
        /// Keeps the camera's default aspect ratio for a given width, truncating the height. For
        /// example, 1920x1080 with width 640 gives scale 0.5625 and a 640x360 size. A null camera
        /// gives 0x0.
        /// </summary>
        public Size resizeCamera(IEntityCamera avcam, int width)
        {
            Size newsize;

            if (avcam == null)
            {
                newsize = new Size(0, 0);
                return newsize;
            }

            int h = avcam.DefaultImageSize.Width;
            int v = avcam.DefaultImageSize.Height;
            double scale = ((double)v) / ((double)h);      // Calculate aspect ratio

            newsize = new Size();
            newsize.Width = width;
            newsize.Height = (int)(newsize.Width * scale);
            return newsize;
        }

        /// <summary>
        /// Height-driven counterpart of resizeCamera with the ratio inverted and the width
        /// truncated. For example, 1000x500 with height 300 gives scale 2.0 and a 600x300 size. A
        /// null camera gives 0x0.
        /// </summary>
        public Size resizeCameraH(IEntityCamera avcam, int height)
        {
            Size newsize;

            if (avcam == null)
            {
                newsize = new Size(0, 0);
                return newsize;
            }

            int h = avcam.DefaultImageSize.Width;
            int v = avcam.DefaultImageSize.Height;
            double scale = ((double)h) / ((double)v);      // Calculate aspect ratio

            newsize = new Size();
            newsize.Height = height;
            newsize.Width = (int)(newsize.Height * scale);
            return newsize;
        }





        /// <summary>
        /// The pViewer argument is replaced by a new Recorded-mode group, so callers must keep the
        /// returned value. Null comes back when login fails or when any step throws, and in that
        /// case the new group has been disposed.
        /// </summary>
        public IStreamGroup ReplayVideo(IStreamGroup pViewer, IntPtr videoPictureBoxHandle, CameraModel camera, DateTime beginTime, DateTime endTime)
        {
            IStreamWindow newW;
            try
            {
                AvigilonVideo.Log.Info("Start AvigilonApiWrapper.ReplayVideo(...). beginTime = " + beginTime.ToString());
                ResultCode loginResult = ResultCode.ResultCode_Success;
                // Logs in only when there is no NVR at all; an existing NVR is used as it is.
                // CreateVideoClip additionally re-logs in when the NVR is not authenticated.
                if (camera.Server.NVR == null)
                {
                    loginResult = this.TestLogin(camera.Server, false);
                }
                if (loginResult != ResultCode.ResultCode_Success)
                {
                    AvigilonVideo.Log.Info("End AvigilonApiWrapper.ReplayVideo(...). beginTime = " + beginTime.ToString());
                    return null;
                }

                m_streamWindow = null;

                // Polls every 250 ms for about two seconds until the camera entity resolves. A
                // camera already cached on the model skips the loop entirely.
                DateTime timeout = DateTime.Now + new TimeSpan(0, 0, 2);
                while (DateTime.Now < timeout && camera.AvCamera == null)
                {
                    camera.AvCamera = (IEntityCamera)camera.Server.NVR.GetEntityById(camera.DeviceId);
                    if (camera.AvCamera != null)
                        break;
                    if (camera.AvCamera == null) Thread.Sleep(250);
                }

                pViewer = camera.Server.ControlCenter.CreateStreamGroup(PlaybackMode.Recorded);
                if (pViewer != null)
                {
                    pViewer.SetCurrentPositionWithBounds(beginTime, endTime, beginTime);

                    timeout = DateTime.Now + new TimeSpan(0, 0, 2);
                    newW = null;
                    // Retries for up to two seconds until the first stream window is obtained.
                    while (newW == null && DateTime.Now < timeout)
                    {
                        camera.Server.ControlCenter.CreateStreamWindow(camera.AvCamera, pViewer, out newW);
                        // The sleep runs after a successful attempt too, so each call spends at
                        // least 250 ms here.
                        Thread.Sleep(250);
                    }
                    m_streamWindow = newW;
                    if (m_streamWindow != null)
                    {
                        // Recorded playback turns on the image-time overlay; the live path leaves
                        // overlays as they are.
                        m_streamWindow.Overlays = Overlay.ImageTime;
                        m_streamWindow.Enable = true;
                    }


                    // A new panel is created on every call, and m_imagePanel then refers to the
                    // latest one.
                    m_imagePanel = new ImagePanel();
                    setControl(m_imagePanel, m_streamWindow, videoPictureBoxHandle);
                    pViewer.Play();
                }
                AvigilonVideo.Log.Info("End AvigilonApiWrapper.ReplayVideo(...). beginTime = " + beginTime.ToString());
            }
            catch (Exception e)
            {
                AvigilonVideo.WriteToLog(e);
                // A group that failed to open is released and the caller is given none.
                if (pViewer != null)
                    pViewer.Dispose();
                pViewer = null;
            }
            return pViewer;
        }

        /// <summary>
        /// Same flow as ReplayVideo, but with a Live-mode group, no time bounds and no overlay.
        /// Null is returned on login failure or exception, and the group is disposed if one was
        /// created.
        /// </summary>
        public IStreamGroup PlayLiveVideo(IStreamGroup pViewer, IntPtr videoPictureBoxHandle, CameraModel camera)
        {
            try
            {
                AvigilonVideo.Log.Info("Start AvigilonApiWrapper.PlayLiveVideo(...). videoPictureBoxHandle = " + videoPictureBoxHandle.ToString());
                ResultCode loginResult = ResultCode.ResultCode_Success;
                if (camera.Server.NVR == null)
                {
                    loginResult = this.TestLogin(camera.Server, false);
                }
                if (loginResult != ResultCode.ResultCode_Success)
                {
                    AvigilonVideo.Log.Info("Finish AvigilonApiWrapper.PlayLiveVideo(...). Error connecting to Avigilon Server.");
                    return null;
                }

                m_streamWindow = null;

                DateTime timeout = DateTime.Now + new TimeSpan(0, 0, 2);
                while (DateTime.Now < timeout && camera.AvCamera == null)
                {
                    camera.AvCamera = (IEntityCamera)camera.Server.NVR.GetEntityById(camera.DeviceId);
                    // The PTZ entity is refreshed only while this loop runs. When AvCamera is
                    // already set, the loop is skipped and AvPtz keeps its old value.
                    camera.AvPtz = (IEntityPtz)camera.Server.NVR.GetEntityById(camera.PtzId);
                    if (camera.AvCamera != null)
                        break;
                    if (camera.AvCamera == null)
                        Thread.Sleep(250);
                }

                pViewer = camera.Server.ControlCenter.CreateStreamGroup(PlaybackMode.Live);
                if (pViewer != null)
                {
                    timeout = DateTime.Now + new TimeSpan(0, 0, 2);
                    IStreamWindow newW = null;
                    while (newW == null && DateTime.Now < timeout)
                    {
                        camera.Server.ControlCenter.CreateStreamWindow(camera.AvCamera, pViewer, out newW);
                        Thread.Sleep(250);
                    }
                    m_streamWindow = newW;

                    if (m_streamWindow != null)
                    {
                        m_streamWindow.Enable = true;
                    }

                    m_imagePanel = new ImagePanel();
                    setControl(m_imagePanel, m_streamWindow, videoPictureBoxHandle);
                    pViewer.Play();
                }

                AvigilonVideo.Log.Info("Finish AvigilonApiWrapper.PlayLiveVideo(...).");
            }
            catch (Exception e)
            {
                AvigilonVideo.WriteToLog(e);
                // A group that failed to open is released and the caller is given none.
                if (pViewer != null)
                    pViewer.Dispose();
                pViewer = null;
            }
            return pViewer;
        }



        /// <summary>
        /// Nothing is recorded if login fails. Entities are looked up once, without the polling
        /// used by the play methods.
        /// </summary>
        public void CreateVideoClip(CameraModel camera)
        {
            AvigilonVideo.Log.Info("Start AvigilonApiWrapper.CreateVideoClip(...).");
            ResultCode loginResult = ResultCode.ResultCode_Success;
            if (camera.Server.NVR == null)
            {
                loginResult = this.TestLogin(camera.Server, false);
            }
            if (camera.Server.NVR != null)
            {
                // Unlike the play methods, an NVR that exists but is not authenticated triggers a
                // fresh login.
                if (!camera.Server.NVR.Authenticated)
                {
                    loginResult = this.TestLogin(camera.Server, false);
                }

                if (loginResult == ResultCode.ResultCode_Success)
                {
                    camera.AvCamera = (IEntityCamera)camera.Server.NVR.GetEntityById(camera.DeviceId);
                    camera.AvPtz = (IEntityPtz)camera.Server.NVR.GetEntityById(camera.PtzId);
                    if (camera.AvCamera != null)
                        camera.AvCamera.SetManualRecord(true);

                    // PostRecordTime is cast to int before the multiplication, so 10 gives a 10000
                    // ms block of the calling thread while manual recording is on.
                    Thread.Sleep((int)camera.PostRecordTime * 1000);

                    if (camera.AvCamera != null)
                        camera.AvCamera.SetManualRecord(false);
                }
            }

            AvigilonVideo.Log.Info("Finish AvigilonApiWrapper.CreateVideoClip(...).");
        }

        /// <summary>
        /// Always clears server.NVR first and fails at once without a control center or host. It
        /// then resolves the host, registers the endpoint with AddNvr, polls GetNvr for up to a
        /// second, and logs in if the NVR is not yet authenticated. With isNew, an authenticated
        /// NVR is logged out and logged in again, so the stored user name and password are actually
        /// checked. The result is Failure when no NVR appears or a login fails.
        /// </summary>
        public ResultCode TestLogin(ServerModel server, bool isNew)
        {
            ResultCode result = ResultCode.ResultCode_Success;
            IPAddress ipAdd = null;
            IPEndPoint ipEndPt = null;

            // Clearing first means every call fetches the NVR again. A failure leaves server.NVR
            // null only when no NVR was found; a failed login leaves an unauthenticated NVR in
            // place.
            server.NVR = null;
            if (server.ControlCenter == null || server.HostOrIP == null)
                return ResultCode.ResultCode_Failure;
            ipAdd = resolveHost(server, isNew);
            if (ipAdd == null)
            {
                // An unresolved host falls back to IPAddress.Any with the configured port.
                ipEndPt = new IPEndPoint(IPAddress.Any, Convert.ToInt32(server.Port));
            }
            else
            {
                ipEndPt = new IPEndPoint(ipAdd, Convert.ToInt32(server.Port));
            }

            if (server.NVR != null)
            {
                DateTime timeout = DateTime.Now + new TimeSpan(0, 0, 1);
                while (DateTime.Now < timeout && server.NVR == null)
                {
                    server.NVR = server.ControlCenter.GetNvr(ipEndPt.Address);
                    if (server.NVR == null) Thread.Sleep(250);
                }

                if (server.NVR.Authenticated == true)
                    return ResultCode.ResultCode_Success;
            }
            else
            {
                // Create new NVR
                server.ControlCenter.AddNvr(ipEndPt);

                // Polls every 250 ms for about one second until the control center returns an NVR
                // for the endpoint's address.
                DateTime timeout = DateTime.Now + new TimeSpan(0, 0, 1);
                while (DateTime.Now < timeout && server.NVR == null)
                {
                    server.NVR = server.ControlCenter.GetNvr(ipEndPt.Address);
                    if (server.NVR == null) Thread.Sleep(250);
                }
            }

            if (server.NVR == null)
            {
                result = ResultCode.ResultCode_Failure;
            }
            else
            {
                // Login is attempted only when the NVR is not already authenticated.
                if (server.NVR.Authenticated == false && (server.NVR.Login(server.UserName, server.Password, 0) != LoginResult.Successful))
                {
                    result = ResultCode.ResultCode_Failure;
                }
                if (server.NVR.Authenticated == true)
                {
                    // Forces a logout and a fresh login so new credentials are tested even when a
                    // session already exists.
                    if (isNew == true)
                    {
                        server.NVR.Logout();
                        if (server.NVR.Login(server.UserName, server.Password, 0) != LoginResult.Successful)
                        {
                            result = ResultCode.ResultCode_Failure;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A literal IP address is returned as is. Otherwise the cached IPfromHost is used unless
        /// isNew is set; in that case, or when nothing is cached, DNS is queried and the first
        /// address is cached.
        /// </summary>
        private IPAddress resolveHost(ServerModel server, bool isNew)
        {
            IPAddress resolvedIPAdd = null;

            if (IPAddress.TryParse(server.HostOrIP, out resolvedIPAdd) == true)
            {
                return resolvedIPAdd; //We've passed in a host in IP4 format.
            }

            if (server.IPfromHost != null && !isNew)
            {
                // A cached string that no longer parses makes TryParse return null, and the caller
                // then falls back to IPAddress.Any.
                IPAddress.TryParse(server.IPfromHost, out resolvedIPAdd);
            }
            else
            {
                try
                {
                    var hostEntries = Dns.GetHostAddresses(server.HostOrIP);
                    if (hostEntries.Length > 0)
                    {
                        // Only the first address DNS returns is used and cached; the others are
                        // ignored.
                        resolvedIPAdd = hostEntries[0];
                        server.IPfromHost = resolvedIPAdd.ToString();
                    }
                }
                catch (SocketException)
                {
                    // Nothing is cached, so the next login resolves the name again.
                    resolvedIPAdd = null;
                    server.IPfromHost = null;

                }

            }

            return resolvedIPAdd;

        }

        /// <summary>
        /// ToXML
        /// &lt;addnodes&gt;
        /// &lt;node&gt;
        /// &lt;name&gt; Camera(s) &lt;/name&gt;
        /// &lt;description&gt; &lt;/description&gt;
        /// &lt;namespaceid&gt; 1083 &lt;/namespaceid&gt;
        /// &lt;parentnamespaceid&gt; 1084 &lt;/parentnamespaceid&gt;
        /// &lt;iscollection&gt; true &lt;/iscollection&gt;
        /// &lt;children&gt;
        /// &lt;node&gt;
        /// &lt;name&gt; camera name &lt;/name&gt;
        /// &lt;description&gt; camera description &lt;/description&gt;
        /// &lt;namespaceid&gt; 1085 &lt;/namespaceid&gt;
        /// &lt;parentnamespaceid&gt; 1083 &lt;/parentnamespaceid&gt;
        /// &lt;iscollection&gt; false &lt;/iscollection&gt;
        /// &lt;configuration&gt; camera configuration
        /// &lt;/configuration&gt;
        /// &lt;/node&gt;
        /// &lt;/children&gt;
        /// &lt;/node&gt;
        /// &lt;/addnodes&gt;
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public XDocument DiscoverDescendents(ServerModel server)
        {

            // All cameras go under this one collection node. Each camera node's parentnamespaceid
            // equals this node's namespaceid. If listing fails or finds no devices, the node is
            // returned with no children element.
            XElement addNode = new XElement("node",
                                                new XElement("name", "Camera(s)"),
                                                new XElement("description", ""),
                                                new XElement("namespaceid", 1083),
                                                new XElement("parentnamespaceid", 1084),
                                                new XElement("iscollection", Boolean.TrueString)
                                    );


            // The result is ignored here; GetCameraList fails on its own when no NVR was found.
            if (server.NVR == null)
                TestLogin(server, true);

            Array cameraList;
            if (GetCameraList(server, out cameraList) == ResultCode.ResultCode_Success)
                if (cameraList.Length > 0)
                {
                    //create children node
                    XElement children = new XElement("children");
                    for (int i = 0; i < cameraList.Length; i++)
                    {
                        CameraDetails cameraDetails = (CameraDetails)(cameraList.GetValue(i));
                        // GetCameraList leaves the slots of invalid devices and of devices
                        // without a camera unset: they are skipped.
                        if (string.IsNullOrWhiteSpace(cameraDetails.DeviceID))
                            continue;
                        // The model is built only so its XML configuration can be embedded in the
                        // node.
                        var camera = new CameraModel(cameraDetails.DeviceID, cameraDetails.LogicalID, cameraDetails.Name, cameraDetails.Desc, server, cameraDetails.GlobalNumber, cameraDetails.IsActive, 
                            cameraDetails.IsPTEnabled, cameraDetails.IsZEnabled, cameraDetails.IsSIMEnabled, cameraDetails.PtzID, -1, null, null);

                        children.Add(new XElement("node",
                                                      new XElement("name", cameraDetails.Name),
                                                      new XElement("description", cameraDetails.Desc),
                                                      new XElement("namespaceid", 1085),
                                                      new XElement("parentnamespaceid", 1083),
                                                      new XElement("iscollection", Boolean.FalseString),
                                                      new XElement("configuration", camera.ToXmlElement())
                                         ));


                    }
                    addNode.Add(children);
                }

            XElement addNodesXML = new XElement("addnodes", addNode);
            XDocument addNodesXMLDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), addNodesXML);

            return addNodesXMLDoc;
        }

        /// <summary>
        /// Waits up to three seconds, in 250 ms steps, for the NVR to be ready. It then fills one
        /// array slot per device index, for valid devices only. Success is returned even when every
        /// slot is left empty.
        /// </summary>
        private static ResultCode GetCameraList(ServerModel server, out Array cameraList)
        {
            DateTime timeout = DateTime.Now + new TimeSpan(0, 0, 3);

            cameraList = null;
            if (server.NVR == null)
            {
                return ResultCode.ResultCode_Failure;
            }
            while (!server.NVR.Ready && DateTime.Now < timeout)
            {
                Thread.Sleep(250);
            }

            // Fails when the NVR is still not ready once the wait has ended.
            if (!server.NVR.Ready && DateTime.Now > timeout)
            {
                return ResultCode.ResultCode_Failure;
            }


            int numberOfDevices = 0;
            // One slot for each of the NVR's devices.
            CameraDetails[] input = new CameraDetails[server.NVR.Devices.Count];
            var nvrDevices = server.NVR.Devices;
            numberOfDevices = server.NVR.Devices.Count;
            for (int i = 0; i < numberOfDevices; i++)
            {
                CameraDetails cd = new CameraDetails();
                if (nvrDevices[i].Valid)
                {
                    cd.Name = nvrDevices[i].Name;
                    cd.Desc = nvrDevices[i].Description;

                    // If a device has several camera or PTZ entities, the last one of each type
                    // overwrites the earlier ones in cd.
                    foreach (IEntity entity in nvrDevices[i].Entities)
                    {
                        if (entity.Type == EntityType.Camera)
                        {
                            cd.DeviceID = entity.DeviceId;
                            cd.LogicalID = entity.LogicalId;
                            cd.IsActive = entity.Enabled;
                        }
                        if (entity.Type == EntityType.Ptz)
                        {
                            cd.PtzID = entity.DeviceId;
                            IEntityPtz entPtz = (IEntityPtz)server.NVR.GetEntityById(cd.PtzID);
                            if (entPtz != null)
                            {
                                PtzCapapabilities caps = entPtz.Capabilities;
                                // Each capability is a bit flag: masking with it and comparing
                                // with None gives true only when that bit is set.
                                cd.IsPTEnabled = !((caps & PtzCapapabilities.HasPanTilt) == PtzCapapabilities.None);
                                cd.IsZEnabled = !((caps & PtzCapapabilities.HasZoomControl) == PtzCapapabilities.None);
                                cd.IsSIMEnabled = (!((caps & PtzCapapabilities.HasSimPanTilt) == PtzCapapabilities.None));
                            }
                        }
                    }
                    input.SetValue(cd, i);
                }
            }
            cameraList = input;

            return ResultCode.ResultCode_Success;
        }
    }
}
