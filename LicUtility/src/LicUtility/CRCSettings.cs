/*
 * Holds the parameter set of one CRC algorithm as an immutable value: width, a direct flag,
 * polynomial, initial value, final XOR and input/output reflection flags. Values come either from
 * explicit arguments or from a preset chosen by CRCCode, and both paths end in Initialize, which
 * also stores a precomputed hash. The copy constructor instead takes every field as is. Equality,
 * inequality and Equals all compare the full field set, so two settings match only when every
 * parameter matches.
 */
namespace LicUtility
{
    public struct CRCSettings
    {
        private int mOrder;
        private int mDirect;
        private uint mPolynom;
        private ulong mCrcInit;
        private ulong mCrcXor;
        private int mRefIn;
        private int mRefOut;
        /// <summary>
        /// Sum of all parameters, fixed in Initialize and returned by GetHashCode; the == operator
        /// checks it first as a quick reject.
        /// </summary>
        private int mHashCode;
        public int Order
        {
            get
            {
                return this.mOrder;
            }
        }
        public int Direct
        {
            get
            {
                return this.mDirect;
            }
        }
        public uint Polynom
        {
            get
            {
                return this.mPolynom;
            }
        }
        public ulong CrcInit
        {
            get
            {
                return this.mCrcInit;
            }
        }
        public ulong CrcXor
        {
            get
            {
                return this.mCrcXor;
            }
        }
        public int RefIn
        {
            get
            {
                return this.mRefIn;
            }
        }
        public int RefOut
        {
            get
            {
                return this.mRefOut;
            }
        }

        public CRCSettings(int order, bool direct, uint polynom, ulong crcinit, ulong crcxor, bool refin, bool refout)
        {
            // A struct constructor must assign every field before it may call an instance method
            // such as Initialize, hence the zeroing.
            mOrder = 0;
            mDirect = 0;
            mPolynom = 0;
            mCrcInit = 0;
            mCrcXor = 0;
            mRefIn = 0;
            mRefOut = 0;
            mHashCode = 0;
            // Boolean flags are stored as 1 or 0.
            this.Initialize(order, direct ? 1 : 0, polynom, crcinit, crcxor, refin ? 1 : 0, refout ? 1 : 0);
        }

        public CRCSettings(CRCCode defaultCode)
        {
            mOrder = 0;
            mDirect = 0;
            mPolynom = 0;
            mCrcInit = 0;
            mCrcXor = 0;
            mRefIn = 0;
            mRefOut = 0;
            mHashCode = 0;
            // A CRCCode value not listed here leaves every field, hash included, at zero.
            switch (defaultCode)
            {
                case CRCCode.CRC12:
                    this.Initialize(12, 1, 2063u, 0uL, 0uL, 1, 1);
                    break;
                case CRCCode.CRC16:
                    this.Initialize(16, 1, 32773u, 0uL, 0uL, 1, 1);
                    break;
                case CRCCode.CRC_CCITT:
                    // For this preset the stored hash is 16 + 1 + 4129 + 65535 = 69681.
                    this.Initialize(16, 1, 4129u, 65535uL, 0uL, 0, 0);
                    break;
                case CRCCode.CRC32:
                    this.Initialize(32, 1, 79764919u, 4294967295uL, 4294967295uL, 1, 1);
                    break;
            }
        }

        public CRCSettings(CRCSettings copySettings)
        {
            this.mOrder = copySettings.mOrder;
            this.mDirect = copySettings.mDirect;
            this.mPolynom = copySettings.mPolynom;
            this.mCrcInit = copySettings.mCrcInit;
            this.mCrcXor = copySettings.mCrcXor;
            this.mRefIn = copySettings.mRefIn;
            this.mRefOut = copySettings.mRefOut;
            this.mHashCode = copySettings.mHashCode;
        }

        private void Initialize(int order, int direct, uint polynom, ulong crcinit, ulong crcxor, int refin, int refout)
        {
            this.mOrder = order;
            this.mDirect = direct;
            this.mPolynom = polynom;
            this.mCrcInit = crcinit;
            this.mCrcXor = crcxor;
            this.mRefIn = refin;
            this.mRefOut = refout;
            // The sum is taken in long and then truncated to int, wrapping in the default
            // unchecked context: for the CRC32 preset it is 8669699544, which becomes 79764952.
            this.mHashCode = (int)((long)order + (long)direct + (long)((ulong)polynom) + (long)crcinit + (long)crcxor + (long)refin + (long)refout);
        }

        public static bool operator ==(CRCSettings x, CRCSettings y)
        {
            // Matching hashes alone are not enough, since different sets can sum alike, for
            // example order 16 with direct 1 and order 17 with direct 0.
            return x.mHashCode == y.mHashCode && x.mCrcInit == y.mCrcInit && x.mCrcXor == y.mCrcXor && x.mDirect == y.mDirect && x.mOrder == y.mOrder && x.mPolynom == y.mPolynom && x.mRefIn == y.mRefIn && x.mRefOut == y.mRefOut;
        }

        public static bool operator !=(CRCSettings x, CRCSettings y)
        {
            return x.mHashCode != y.mHashCode || x.mCrcInit != y.mCrcInit || x.mCrcXor != y.mCrcXor || x.mDirect != y.mDirect || x.mOrder != y.mOrder || x.mPolynom != y.mPolynom || x.mRefIn != y.mRefIn || x.mRefOut != y.mRefOut;
        }

        public override string ToString()
        {
            return string.Concat(new string[]
			{
				"order = ",
				this.Order.ToString(),
				", direct=",
				this.Direct.ToString(),
				", poly=",
				this.Polynom.ToString("X"),
				", CRCinit = ",
				this.CrcInit.ToString("X"),
				", crcxor=",
				this.CrcXor.ToString("X"),
				"; refin =",
				this.RefIn.ToString(),
				", refout=",
				this.RefOut.ToString()
			});
        }

        public override int GetHashCode()
        {
            return this.mHashCode;
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a CRCSettings, null included, compares unequal.
            return obj is CRCSettings && this == (CRCSettings)obj;
        }
    }
}
