/*
 * Runs the SDK end to end from the console. It creates a control center with AutoDiscoverNvrs left
 * false, so only the given server is added. It then finds that server by address, logs in, lists
 * devices and entities, and moves each PTZ entity with presets to its first preset. A form showing
 * the first camera's live stream closes itself after 5 seconds, and the objects are torn down in
 * reverse order of creation. The finally block disposes the control center and shuts down the SDK
 * on every exit, including the early returns with exit code 1.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using TorreVio;

namespace SdkExample
{
    /// <summary>
    /// Starts the SDK, connects to a server, logs in, prints its devices and entities, sends the PTZ
    /// camera to its first preset, shows a camera's live stream for a few seconds and shuts down.
    /// Usage: SdkExample.exe HOST PORT USER PASSWORD
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            GalrarelSdkImpl sdk = new GalrarelSdkImpl();
            IGalrarelControlCenter controlCenter = sdk.CreateInstance(new SdkInitParams(4, 8));
            try
            {
                IPEndPoint endPoint = new IPEndPoint(Dns.GetHostAddresses(args[0])[0], int.Parse(args[1]));
                // The AddNvr result is only printed. The GetNvr lookup below decides whether to go
                // on, and it succeeds because AddNvr matches servers by address.
                Console.WriteLine("Connect to " + endPoint + ": " + controlCenter.AddNvr(endPoint));
                INvr nvr = controlCenter.GetNvr(endPoint.Address);
                if (nvr == null)
                {
                    return 1;
                }
                // Zero is passed for the reserved argument, which Login does not pass on.
                LoginResult login = nvr.Login(args[2], args[3], 0);
                Console.WriteLine("Log in to " + nvr.Name + " as " + args[2] + ": " + login);
                if (login != LoginResult.Successful)
                {
                    return 1;
                }

                IEntityCamera camera = null;
                foreach (IDevice device in nvr.Devices)
                {
                    Console.WriteLine("Device " + device.DeviceId + ": " + device.Name + " (" + device.Description + ")");
                    foreach (IEntity entity in device.Entities)
                    {
                        Console.WriteLine("  " + entity.Type + " " + entity.DeviceId + ", logical id " + entity.LogicalId + ": " + entity.Name + (entity.Enabled ? "" : " (disabled)"));
                        IEntityPtz ptz = entity as IEntityPtz;
                        if (ptz != null && ptz.Presets.Count > 0)
                        {
                            PtzPreset preset = ptz.Presets[0];
                            // The preset index is narrowed to a byte for the call, and only the
                            // first preset of each PTZ entity is used.
                            Console.WriteLine("    go to preset " + preset.index + " '" + preset.name + "': " + ptz.DoPtzPresetAction(PtzPresetAction.PresetGoto, (byte)preset.index));
                        }
                        // Keeps the first camera entity found across all devices; later ones do
                        // not replace it.
                        camera = camera ?? entity as IEntityCamera;
                    }
                }

                // The group must exist first, because the window's renderer is built from the
                // camera's native entity and the group's player.
                IStreamGroup streamGroup = controlCenter.CreateStreamGroup(PlaybackMode.Live);
                IStreamWindow streamWindow;
                controlCenter.CreateStreamWindow(camera, streamGroup, out streamWindow);
                streamWindow.Enable = true;
                using (Form form = new Form())
                using (ImagePanel imagePanel = new ImagePanel())
                using (Timer closeTimer = new Timer())
                {
                    form.Text = camera.Name;
                    form.ClientSize = new Size(640, 360);
                    imagePanel.Dock = DockStyle.Fill;
                    form.Controls.Add(imagePanel);
                    imagePanel.StreamWindow = streamWindow;
                    // Play unpauses the player, so frames flow while the form is shown.
                    streamGroup.Play();
                    Console.WriteLine("Showing the live stream of " + camera.Name);
                    // Tick fires on the UI thread after 5000 ms, and Close ends Application.Run.
                    closeTimer.Interval = 5000;
                    closeTimer.Tick += (sender, e) => form.Close();
                    closeTimer.Start();
                    Application.Run(form);
                }
                // The window detaches its renderer, the group frees its callback handles, and only
                // then does the session log out.
                streamWindow.Dispose();
                streamGroup.Dispose();
                nvr.Logout();
                return 0;
            }
            finally
            {
                // Disposes every Nvr the center holds before the SDK itself shuts down.
                controlCenter.Dispose();
                sdk.Shutdown();
            }
        }
    }
}
