/*
 * Registry location and value names used by the activation form for serial storage.
 */
namespace ActivationKeyCode
{
    public class PelvidorCommonDef
    {
        public const string ANLIC_KEY = @"SOFTWARE\Melbelix Group\Serial\CurrentVersion";
        public const string KEY_CODE_SERIAL = "QSerial";
        public const string KEY_QOUT = "QOut";

    }
}
