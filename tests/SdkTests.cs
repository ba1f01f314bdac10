/*
 * xUnit tests that drive the SDK through its public interfaces against the server endpoint the
 * tests are configured with. Each test gets a fresh SdkSession, which builds a control centre in
 * its constructor and tears it down in Dispose, since xUnit creates and disposes one class
 * instance per test. Most tests first log in to that server, then exercise NVR, device, entity,
 * PTZ, stream group and panel behaviour. Events are caught with ManualResetEventSlim or
 * BlockingCollection and waited on with a three-second timeout. Parallel runs are disabled at
 * assembly level, so no two tests share the SDK thread or Invoker at once.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using TorreVio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// An SDK instance for each test, and the stand-in server that the data file setting names.
    /// </summary>
    public abstract class SdkSession : IDisposable
    {
        protected readonly GalrarelSdkImpl _sdk = new GalrarelSdkImpl();
        protected readonly IGalrarelControlCenter _center;
        /// <summary>
        /// The first listed endpoint supplies both the address used for lookups and the port the
        /// NVR must report.
        /// </summary>
        protected readonly IPEndPoint _server = Galrarel.NvrServer.EndPoints.First();

        protected SdkSession()
        {
            _center = _sdk.CreateInstance(new SdkInitParams(4, 8));
        }

        /// <summary>
        /// Disposes the centre before shutting the SDK down; runs once per test.
        /// </summary>
        public void Dispose()
        {
            _center.Dispose();
            _sdk.Shutdown();
        }

        /// <summary>
        /// Registers the server, looks it up by address alone and fails the test unless the admin
        /// login succeeds, so callers get an authenticated NVR.
        /// </summary>
        protected INvr LoggedIn()
        {
            _center.AddNvr(_server);
            INvr nvr = _center.GetNvr(_server.Address);
            Assert.Equal(LoginResult.Successful, nvr.Login("admin", "admin-pass", 0));
            return nvr;
        }
    }

    /// <summary>
    /// The SDK's jobs from its own entry.
    /// </summary>
    public class SdkTests : SdkSession
    {
        [Fact]
        public void StartPumpsTheSdkThreadAndShutdownStopsIt()
        {
            bool onSdkThread = false;
            var raised = new ManualResetEventSlim();
            // InvokeRequired being false means the handler ran on the thread that owns
            // Invoker.InvokeObject, which the test treats as the SDK thread.
            _center.NvrListAdd += uuid => { onSdkThread = !Invoker.InvokeObject.InvokeRequired; raised.Set(); };
            _center.AddNvr(_server);
            Assert.True(raised.Wait(3000) && onSdkThread);

            _sdk.Shutdown();
            // After Shutdown the invoker no longer exists, and a new CreateInstance call returns a
            // different centre.
            Assert.False(Invoker.IsCreated);
            Assert.NotSame(_center, _sdk.CreateInstance(new SdkInitParams(4, 8)));
        }

        [Fact]
        public void AddNvrConnectsToTheServerAndNoneWhereNoServerIs()
        {
            string added = null;
            var raised = new ManualResetEventSlim();
            _center.NvrListAdd += uuid => { added = uuid; raised.Set(); };

            // Nothing answers one port above the server, so adding it must fail and leave no NVR
            // registered under the shared address.
            var elsewhere = new IPEndPoint(_server.Address, _server.Port + 1);
            Assert.True(ErrorHelper.IsError(_center.AddNvr(elsewhere)));
            Assert.Null(_center.GetNvr(_server.Address));

            Assert.Equal(AvgError.None, _center.AddNvr(_server));
            INvr nvr = _center.GetNvr(_server.Address);
            Assert.Equal(_server.Port, nvr.Port);
            // Single also proves the failed add left no entry behind.
            Assert.Same(nvr, _center.Nvrs.Single());
            Assert.True(raised.Wait(3000));
            Assert.Equal(nvr.NvrUuid, added);
        }

        [Fact]
        public void LoginChecksTheUserAndLogoutEndsTheSession()
        {
            _center.AddNvr(_server);
            INvr nvr = _center.GetNvr(_server.Address);
            bool? ready = null;
            var raised = new ManualResetEventSlim();
            nvr.NvrReady += bReady => { ready = bReady; raised.Set(); };

            // A wrong password and an unknown user give distinct results, and neither
            // authenticates nor loads devices.
            Assert.Equal(LoginResult.ErrBadPassword, nvr.Login("admin", "wrong", 0));
            Assert.Equal(LoginResult.ErrNoUser, nvr.Login("nobody", "admin-pass", 0));
            Assert.False(nvr.Authenticated);
            Assert.Empty(nvr.Devices);

            Assert.Equal(LoginResult.Successful, nvr.Login("admin", "admin-pass", 0));
            Assert.True(nvr.Authenticated && nvr.Ready);
            Assert.True(raised.Wait(3000) && ready == true);
            // A second login on an active session is refused rather than repeated.
            Assert.Equal(LoginResult.ErrAlreadyLoggedIn, nvr.Login("admin", "admin-pass", 0));

            // Resetting lets the wait below see the logout notice rather than the earlier login
            // one.
            raised.Reset();
            Assert.Equal(AvgError.None, nvr.Logout());
            Assert.False(nvr.Authenticated || nvr.Ready);
            Assert.True(raised.Wait(3000) && ready == false);
            // Logging out twice reports NotAuthenticated.
            Assert.Equal(AvgError.NotAuthenticated, nvr.Logout());
        }

        [Fact]
        public void DevicesListTheirEntities()
        {
            INvr nvr = LoggedIn();
            IDevice dome = nvr.Devices.Single(d => d.DeviceId == "DEV-PTZ-01");
            Assert.True(dome.Valid);
            Assert.Equal("ptz-dome-01", dome.Name);
            Assert.Equal("PTZ dome over the lobby", dome.Description);
            // Entities come back in this order, camera first, and each entity id starts with its
            // device id.
            Assert.Equal(new[] { EntityType.Camera, EntityType.Ptz }, dome.Entities.Select(e => e.Type).ToArray());
            Assert.All(dome.Entities, e => Assert.True(e.Enabled && e.DeviceId.StartsWith("DEV-PTZ-01")));

            var camera = (IEntityCamera)nvr.GetEntityById("DEV-PTZ-01-CAM");
            var ptz = (IEntityPtz)nvr.GetEntityById("DEV-PTZ-01-PTZ");
            Assert.Same(dome, camera.ParentDevice);
            Assert.Same(ptz, camera.GetControllingPtz());
            // Logical ids resolve to the same objects as string ids.
            Assert.Same(ptz, nvr.GetEntityByLogicalId(2));
            // The fixed camera has no controlling PTZ, and unknown ids give null instead of
            // throwing.
            Assert.Null(((IEntityCamera)nvr.GetEntityById("DEV-FIX-02-CAM")).GetControllingPtz());
            Assert.Null(nvr.GetEntityById("missing"));

            nvr.Logout();
            // Device objects obtained before logout report themselves invalid afterwards.
            Assert.False(dome.Valid);
        }

        [Fact]
        public void ManualRecordSwitchesTheCameraAndReportsThroughItsProxy()
        {
            INvr nvr = LoggedIn();
            var camera = (IEntityCamera)nvr.GetEntityById("DEV-FIX-02-CAM");
            var states = new System.Collections.Concurrent.BlockingCollection<string>();
            // Packing the event arguments into one string lets each notice be checked with a
            // single comparison.
            camera.ManualRecordStateChange += (uuid, id, on) => states.Add(uuid + " " + id + " " + on);
            camera.ManualRecordError += (uuid, id, on, error) => states.Add(error.ToString());

            camera.SetManualRecord(true);
            Assert.True(camera.IsManualRecord);
            string state;
            Assert.True(states.TryTake(out state, 3000));
            Assert.Equal(nvr.NvrUuid + " DEV-FIX-02-CAM True", state);
            camera.SetManualRecord(false);
            Assert.False(camera.IsManualRecord);
            Assert.True(states.TryTake(out state, 3000) && state.EndsWith("False"));

            nvr.Logout();
            // After logout the request leaves the state unchanged and comes back through the error
            // event as NotAuthenticated, not as a state change.
            camera.SetManualRecord(true);
            Assert.False(camera.IsManualRecord);
            Assert.True(states.TryTake(out state, 3000));
            Assert.Equal("NotAuthenticated", state);
        }

        [Fact]
        public void PtzReachesPresetsAndMoves()
        {
            INvr nvr = LoggedIn();
            // The concrete EntityPtz type exposes NativeEntity, which the asserts read to see what
            // each command changed.
            var ptz = (EntityPtz)nvr.GetEntityById("DEV-PTZ-01-PTZ");
            // Masking checks the pan/tilt flag alone, whatever other capabilities are set.
            Assert.Equal(PtzCapapabilities.HasPanTilt, ptz.Capabilities & PtzCapapabilities.HasPanTilt);
            Assert.Equal(new uint[] { 1, 2, 3 }, ptz.Presets.Select(p => p.index).ToArray());

            Assert.Equal(AvgError.None, ptz.DoPtzPresetAction(PtzPresetAction.PresetGoto, 2));
            Assert.Equal(2, ptz.NativeEntity.CurrentPreset);
            // Preset 9 is not among presets 1 to 3, so the goto fails and the current preset stays
            // at 2.
            AvgError missing = ptz.DoPtzPresetAction(PtzPresetAction.PresetGoto, 9);
            Assert.True(ErrorHelper.IsError(missing));
            Assert.Equal(2, ptz.NativeEntity.CurrentPreset);

            Assert.Equal(AvgError.None, ptz.MovePanTilt(PanTiltDirection.UpLeft, 0.5f));
            Assert.Equal(PanTiltDirection.UpLeft, ptz.NativeEntity.PanTilt);
            Assert.Equal(AvgError.None, ptz.StopPanTilt());
            // Stopping clears the direction and the zoom to null rather than to a default value.
            Assert.Null(ptz.NativeEntity.PanTilt);
            Assert.Equal(AvgError.None, ptz.MoveZoom(true));
            Assert.True(ptz.NativeEntity.ZoomIn);
            Assert.Equal(AvgError.None, ptz.StopZoom());
            Assert.Null(ptz.NativeEntity.ZoomIn);

            // Speed 2 is rejected while 0.5 was accepted; pattern actions on this PTZ give
            // WrongType.
            Assert.Equal(AvgError.InvalidArgument, ptz.MovePanTilt(PanTiltDirection.Up, 2f));
            Assert.Equal(AvgError.WrongType, ptz.DoPtzPatternAction(PtzPatternAction.Run, 1));
        }

        [Fact]
        public void StreamGroupPlaysWithinItsBounds()
        {
            IStreamGroup recorded = _center.CreateStreamGroup(PlaybackMode.Recorded);
            DateTime begin = new DateTime(2026, 1, 5, 10, 0, 0);
            // The third value, two minutes in, lies past the one-minute span set by the first two,
            // so it is refused; the start itself is accepted and the group is left paused.
            Assert.Equal(AvgError.InvalidArgument, recorded.SetCurrentPositionWithBounds(begin, begin.AddMinutes(1), begin.AddMinutes(2)));
            Assert.Equal(AvgError.None, recorded.SetCurrentPositionWithBounds(begin, begin.AddMinutes(1), begin));
            Assert.True(recorded.IsPaused);
            recorded.Play();
            Thread.Sleep(200);
            recorded.Pause();
            DateTime held = recorded.CurrentPosition;
            // After about 200 ms of play the position has moved at least 100 ms, with up to 5 s
            // allowed for timing slack; while paused it does not move.
            Assert.InRange(held, begin.AddMilliseconds(100), begin.AddSeconds(5));
            Thread.Sleep(100);
            Assert.Equal(held, recorded.CurrentPosition);

            IStreamGroup live = _center.CreateStreamGroup(PlaybackMode.Live);
            // Live groups refuse seeking with WrongType.
            Assert.Equal(AvgError.WrongType, live.SetCurrentPosition(begin));
            recorded.Dispose();
            live.Dispose();
        }

        /// <summary>
        /// Subclassing gives the test access to the panel's protected mouse handlers.
        /// </summary>
        private class Panel : ImagePanel
        {
            /// <summary>
            /// A right-button press at x=100, a move by dx and a release make one horizontal drag.
            /// </summary>
            public void Drag(int dx) { OnMouseDown(Args(MouseButtons.Right, 100, 0)); OnMouseMove(Args(MouseButtons.Right, 100 + dx, 0)); OnMouseUp(Args(MouseButtons.Right, 100 + dx, 0)); }
            /// <summary>
            /// The wheel event sits at (200,100), the centre of the 400x200 panel used below.
            /// </summary>
            public void Wheel(int delta) { OnMouseWheel(Args(MouseButtons.None, 200, 100, delta)); }
            private static MouseEventArgs Args(MouseButtons button, int x, int y, int delta = 0) { return new MouseEventArgs(button, 1, x, y, delta); }
        }

        [Fact]
        public void StreamWindowPaintsTheCameraIntoThePanelWhichMovesAndZoomsIt()
        {
            INvr nvr = LoggedIn();
            var camera = (IEntityCamera)nvr.GetEntityById("DEV-FIX-02-CAM");
            IStreamGroup group = _center.CreateStreamGroup(PlaybackMode.Live);
            IStreamWindow window;
            Assert.Equal(AvgError.None, _center.CreateStreamWindow(camera, group, out window));
            // The window is enabled and the group playing before the panel is drawn, so a frame is
            // there to paint.
            window.Enable = true;
            group.Play();
            using (var panel = new Panel { Size = new Size(400, 200) })
            using (var image = new Bitmap(400, 200))
            {
                panel.StreamWindow = window;
                // DrawToBitmap renders the panel off-screen for pixel checks.
                panel.DrawToBitmap(image, new Rectangle(0, 0, 400, 200));
                // Counts pixels brighter than 0.9; between 50 and 40000 of the 80000 means some of
                // the image is bright but at most half.
                int white = Enumerable.Range(0, 400 * 200).Count(i => image.GetPixel(i % 400, i / 400).GetBrightness() > 0.9f);
                Assert.InRange(white, 50, 40000);

                Assert.Equal(new Rectangle(0, 0, 1280, 720), panel.DisplayedSourceRect);
                panel.Wheel(1200);
                // Zooming at the centre shows 60% of the source: 768 of 1280 and 432 of 720,
                // offset by 256 and 144 so the centre stays at (640,360).
                Assert.Equal(new Rectangle(256, 144, 768, 432), panel.DisplayedSourceRect);
                Assert.Equal(new Rectangle(0, 0, 1280, 720), panel.SourceImageDimensions);
                panel.Drag(-40);
                // At 768/400 = 1.92 source pixels per panel pixel, a 40-pixel drag to the left
                // moves X by 76.8, from 256 to about 333.
                Assert.Equal(333, panel.DisplayedSourceRect.X);
                panel.Drag(4000);
                // A 4000-pixel drag to the right would move X far below zero, so it is clamped to
                // 0.
                Assert.Equal(0, panel.DisplayedSourceRect.X);
            }
            window.Dispose();
            group.Dispose();
        }

        [Fact]
        public unsafe void CbProxyNoticesRaiseTheWrappersEventsOnTheSdkThread()
        {
            // Concrete Nvr, Device and Entity types are needed because the proxies take them.
            var nvr = (Nvr)LoggedIn();
            var device = (Device)nvr.GetDeviceById("DEV-FIX-02");
            var entity = (Entity)device.GetEntityById("DEV-FIX-02-CAM");
            var raised = new System.Collections.Concurrent.BlockingCollection<string>();
            // Each handler records its name and whether it ran on the SDK thread.
            Action<string> onSdkThread = name => raised.Add(name + " " + !Invoker.InvokeObject.InvokeRequired);
            nvr.InfoChanged += () => onSdkThread("nvr");
            nvr.NvrReady += bReady => onSdkThread("ready");
            device.InfoChanged += () => onSdkThread("device");
            entity.InfoChanged += () => onSdkThread("entity");

            // A marker invoked on the SDK thread is drained together with everything queued before
            // it, so notices left over from login do not mix with the ones checked below.
            Invoker.InvokeObject.Invoke((MethodInvoker)delegate { raised.Add("flushed"); });
            string notice;
            while (raised.Take() != "flushed")
            {
            }
            // The proxies are called from the test thread; each notice must still arrive in call
            // order and marked True, meaning it was raised on the SDK thread.
            new NvrCbProxy(nvr).HandleNvrInfoChange();
            new NvrCbProxy(nvr).NvrReady(true);
            new DeviceCbProxy(device).HandleDeviceInfoChange();
            new EntityCbProxy(entity).HandleEntityInfoChange();
            foreach (string expected in new[] { "nvr True", "ready True", "device True", "entity True" })
            {
                Assert.True(raised.TryTake(out notice, 3000));
                Assert.Equal(expected, notice);
            }
        }
    }
}
