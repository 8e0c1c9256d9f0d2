/*
 * Defines CAP_CODE, a 16-bit enumeration whose only member, CAP_CURVER, equals 1.
 */
using System;
using System.Management;
using System.Web;
using System.Security.Cryptography;
using System.Timers;

namespace MasterActivationKeyCode
{
    public enum CAP_CODE : Int16{
        CAP_CURVER = 1,
    }
}
