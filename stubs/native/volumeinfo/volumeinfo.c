/* Stand-in for kernel32!GetVolumeInformation, which Linux lacks: it reports failure, so
   PelvidorLicServiceSupp.GetSerialHdw uses the disk id it keeps for that case (UInt32.MaxValue). */
int GetVolumeInformation(const char *root, char *name, int nameSize, long long *serial,
                         int *maxLen, int *flags, char *fsName, int fsNameSize)
{
    (void)root; (void)name; (void)nameSize; (void)serial; (void)maxLen; (void)flags; (void)fsName; (void)fsNameSize;
    return 0;
}
