/*
 * Shared enums for expiry units, validation mode, FTP TLS mode and database type, plus check-in
 * and check-out callbacks that both take CheckInEventArgs. CacheValidate branches on
 * ValidationMode.
 */
using Newtonsoft.Json;
using NLog;
using NLog.Targets;
using System.Collections.Concurrent;
using WelvoNor.Connectors;

namespace WelvoNor
{
    public delegate void OnCheckInHandler(CheckInEventArgs args);
    public delegate void OnCheckOutHandler(CheckInEventArgs args);

    public enum ExpireTimeUnits
    {
        expireSeconds       = 0,
        expireMinutes       = 1,
        expireHours         = 2
    };

    public enum ValidationMode
    {
        Compare             = 0,
        Expiration          = 1,
        None                = 2
    }

    public enum FtpSSLMode
    {
        sslNone = 0,
        sslExplicit = 1,
        sslImplicit = 2
    }

    public enum DbConnetionType
    {
        Sqlite = 0
    }

}
