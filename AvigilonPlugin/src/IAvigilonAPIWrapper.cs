/*
 * Declares the SDK calls the plug-in makes: live or recorded playback into a window handle, clip
 * creation, a login test, and discovery of a server's devices as XML.
 */
using System;
using System.Xml.Linq;
using TorreVio;
using AvigilonPlugin.Enums;
using AvigilonPlugin.Models;

namespace AvigilonPlugin
{
    /// <summary>
    /// The plug-in's calls to the video SDK.
    /// </summary>
    public interface IAvigilonAPIWrapper
    {
        /// <summary>
        /// The view models pass null as pViewer, then keep and later dispose the returned group.
        /// </summary>
        IStreamGroup ReplayVideo(IStreamGroup pViewer, IntPtr videoPictureBoxHandle, CameraModel camera, DateTime beginTime, DateTime endTime);

        IStreamGroup PlayLiveVideo(IStreamGroup pViewer, IntPtr videoPictureBoxHandle, CameraModel camera);

        void CreateVideoClip(CameraModel camera);

        ResultCode TestLogin(ServerModel server, bool isNew);

        XDocument DiscoverDescendents(ServerModel server);
    }
}
