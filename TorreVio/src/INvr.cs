using System;
using System.Collections.Generic;
using Galrarel;
using Selriren;
using System.Net;
using System.Runtime.InteropServices;

namespace TorreVio
{
    /// <summary>
    /// A hub; log in before querying, and wait for Ready before relying on events.
    /// </summary>
    public interface INvr : IDataStore
    {
        /// <summary>
        /// Fires when the hub reports changed information.
        /// </summary>
        event VoidHandler InfoChanged;
        /// <summary>
        /// Carries a bool giving the ready state.
        /// </summary>
        event BoolHandler NvrReady;
        //! <summary> Add event will fire when alarms become available. </summary>
        event UuidHandler AlarmAdd;
        //! <summary> Remove event will fire alarms are removed. </summary>
        event UuidHandler AlarmRemove;

        //! <summary> Returns whether or not the hub/server is present and operational. </summary>
        bool Online { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Returns whether or not the hub/server is shutting down or restarting. </summary>
        bool IsShuttingDown { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Returns true when server ready to get events.  </summary>
        bool Ready { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> 
        //! Sends the clear text username and password to the remote host.  This function can fail if the remote host does not have an ActiveDirectory SPC.  
        //! If this function fails, call LoginExStart.
        //! </summary>
        LoginResult Login(string userName, string passWord, uint reserved);

        //! <summary> Extended login information/status retrieval. </summary>
        ILoginExInfo LoginExStart(string userName, uint reserved);

        //!< summary> Notify the nvr of the user's salted hash. </summary>
        LoginResult LoginExEnd(ILoginExInfo loginExInfo, string hash);

        //! <summary> Returns true if login authenticated and session established. </summary>
        bool Authenticated { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Terminate the existing authenticated session. </summary>
        AvgError Logout();

        //! <summary> Returns whether or not there are any alarms available. </summary>
        bool HasAlarms { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Return the alarm corresponding to the given alarm id. </summary>
        IAlarm GetAlarmById(string alarmId);

        //! <summary> Return the alarm corresponding to the given alarm name. </summary>
        IAlarm GetAlarmByName(string alarmName);

        //! <summary> Returns a list of all alarms instances created by this client. </summary>
        List<IAlarm> Alarms { get; }


        //! <summary> Returns the name of this hub/server. </summary>
        string Name { get; }

        //! <summary> Returns the networkable address of this hub/server (useful for configuring tcp/ip connection to this hub). </summary>
        string Hostname { get; }

        //! <summary> Returns the absolute ip address of this hub/server. </summary>
        IPAddress Address { get; }

        //! <summary> Returns the sdk port number to this hub/server. </summary>
        ushort Port { get; }

        //! <summary> Returns the Desktop software version number. </summary>
        Version NvrSoftwareVersion { get; }

        //! <summary> Return the license of this server. </summary>
        ILicenseAbilities License { get; }
    }
};
