/*
 * Holds the service login, password and key that ServiceAccessSupport encrypts into request
 * headers.
 */
using System;

namespace LicUtility
{
    public class MyDefine
    {
        public const String SERVICE_LOGIN = "<service-login>";
        public const String SERVICE_PSW = "<service-password>";

        public const String CRYPT_KEY = "<crypt-key>";
    }
}
