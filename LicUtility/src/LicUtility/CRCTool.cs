/*
 * Computes CRC checksums whose width, polynomial, initial value, final XOR and input/output
 * reflection come from a CRCSettings object. Every constructor and public Init stores the settings
 * and then calls the private Init, which derives the mask, the top-bit constant, the 256-entry
 * lookup table and both the direct and non-direct forms of the initial register. The calculation
 * methods read only these derived fields and the settings. CrcTableFast and CrcBitByBitFast use
 * the direct form and feed message bits straight into the top of the register. CrcTable and
 * CrcBitByBit shift the message in and then flush it with Order zero bits. CalcCRCITT and
 * GeneratePolynomials ignore the instance settings.
 */
using System;
using LicUtility;
namespace LicUtility
{
    #region CRCSys
    public class CRCTool
    {
        private CRCSettings m_settings;
        /// <summary>
        /// Lookup table with one entry per byte value, filled by generate_crc_table; entries are
        /// stored reflected when RefIn is set, so the reflected loops can index it by the low byte.
        /// </summary>
        private ulong[] mCrctab = new ulong[256];
        /// <summary>
        /// Has the low Order bits set, e.g. 0xFFFF for width 16; it is applied last because left
        /// shifts push bits above the CRC width.
        /// </summary>
        private ulong mCrcmask;
        private ulong mCrchighbit;
        /// <summary>
        /// Initial register for the direct algorithms; Init derives whichever of this and
        /// mCrcinit_nondirect the Direct setting does not supply.
        /// </summary>
        private ulong mCrcinit_direct;
        private ulong mCrcinit_nondirect;

        #region " Helper Methods 'GeneratePolynomials' "
        public static long[] GeneratePolynomials(long order)
        {
            // Candidates are the values whose highest set bit is bit order-1, from 2^(order-1) to
            // 2^order - 1. Accepted values fill the array from index 0, and unused slots stay 0.
            // For order 3: maxpol is 8, the array length is 4 and the candidates are 4 to 7; none
            // is divisible by an earlier entry, so all four are kept.
            long maxpol = (long)Math.Pow(2, order);
            long[] array = new long[maxpol / 2];
            long ind = 0;

            for (long i = maxpol / 2; i < maxpol; i++)
            {
                if (CRCTool.IsIrreducibility(array, i))
                {
                    array[ind++] = i;
                }
            }

            return array;
        }

        /// <summary>
        /// Rejects poly if an earlier accepted entry divides it as an ordinary integer; the first 0
        /// marks the end of the filled part, so scanning stops there.
        /// </summary>
        private static bool IsIrreducibility(long[] polArray, long poly)
        {

            for (long i = 0; i < polArray.Length; i++)
            {
                if (polArray[i] == 0)
                {
                    return true;
                }
                if (poly % polArray[i] == 0)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region " Public Constructor and Class Support Objects "
        public CRCTool()
        {
            Init(CRCCode.CRC16);
        }

        public CRCTool(CRCCode CodingType)
        {
            Init(CodingType);
        }

        // Ордер и инициализатор
        public CRCTool(int order, bool direct, uint polynom, ulong crcinit, ulong crcxor, bool refin, bool refout)
        {
            Init(order, direct, polynom, crcinit, crcxor, refin, refout);
        }

        // Ордер и инициализатор
        public void Init(int order, bool direct, uint polynom, ulong crcinit, ulong crcxor, bool refin, bool refout)
        {
            m_settings = new CRCSettings(order, direct, polynom, crcinit, crcxor, refin, refout);
            // The settings must be stored before the private Init, which reads them to rebuild
            // every derived field.
            Init();
        }

        // Копия параметров
        public void Init(CRCSettings initSettings)
        {
            m_settings = new CRCSettings(initSettings);

            Init();
        }

        // Используем константы
        public void Init(CRCCode CodingType)
        {
            m_settings = new CRCSettings(CodingType);
            Init();
        }

        /// <summary>
        /// Returns the stored settings object; the table and initial values are only recomputed by
        /// an Init call.
        /// </summary>
        public CRCSettings Settings
        {
            get { return m_settings; }
        }
        #endregion

        #region " CRC Calculations "
        public ulong CrcTableFast(byte[] p)
        {
            ulong crc;
            int i, j;

            // Direct algorithm: each input byte is XORed into the outgoing top byte of the
            // register, so no zero bytes need to be appended. For width 16 unreflected, the index
            // is ((crc >> 8) & 0xff) ^ byte.
            crc = mCrcinit_direct;
            // With reflected input the register runs in reflected bit order, so the initial value
            // is reflected to match and the table is indexed by the low byte with right shifts.
            if (m_settings.RefIn != 0) crc = reflect(crc, m_settings.Order);
            if (m_settings.RefIn == 0)
            {
                for (j = 0; j < p.Length; j++)
                {
                    i = (int)((crc >> (m_settings.Order - 8)) & 0xff) ^ p[j];

                    crc = (crc << 8) ^ mCrctab[i];
                }
            }
            else
            {
                for (j = 0; j < p.Length; j++)
                {
                    i = (int)((crc & 0xff) ^ p[j]);

                    crc = (crc >> 8) ^ mCrctab[i];
                }
            }
            // The register is already reflected when RefIn is set, so a final reflection is needed
            // only when RefOut differs from RefIn.
            if ((m_settings.RefOut ^ m_settings.RefIn) != 0) crc = reflect(crc, m_settings.Order);
            crc = crc ^ m_settings.CrcXor;
            crc = crc & mCrcmask;


            return crc;

        }

        // Не так быстро, но можно понять алгоритм
        public ulong CrcTable(byte[] p)
        {
            ulong crc;
            int i, j;

            // Основной цикл, используем реверс
            crc = mCrcinit_nondirect;
            if (m_settings.RefIn != 0) crc = reflect(crc, m_settings.Order);
            if (m_settings.RefIn == 0)
            {
                for (j = 0; j < p.Length; j++)
                {
                    i = (int)((crc >> (m_settings.Order - 8)) & 0xff);

                    crc = (crc << 8 | p[j]) ^ mCrctab[i];
                }
            }
            else
            {
                for (j = 0; j < p.Length; j++)
                {
                    // Reflected variant: the register moves right and the new byte enters at the
                    // top, Order-8 bits up.
                    i = ((int)(crc >> 8) | (p[j] << (m_settings.Order - 8))) ^ (int)(mCrctab[crc & 0xff]);

                    crc = (ulong)(i);
                }

            }

            // Доп цикл, проталкиваем CRC нулевыми байтами
            if (m_settings.RefIn == 0)
            {
                for (j = 0; j < (m_settings.Order / 8); j++)
                {
                    // Фиксируем CRC
                    crc = (crc << 8) ^
                        mCrctab[(crc >>
                        (int)(m_settings.Order - 8)) & 0xff];
                }
            }
            else
            {
                for (j = 0; j < (m_settings.Order / 8); j++)
                {
                    // Фиксируем CRC
                    crc = (crc >> 8) ^
                        mCrctab[(crc) & 0xff];
                }

            }


            if ((m_settings.RefIn ^ m_settings.RefOut) != 0) crc = reflect(crc, m_settings.Order);
            crc = crc ^ m_settings.CrcXor;
            crc = crc & mCrcmask;

            return crc;
        }

        // "Медленное" вычисление (побитн)
        public ulong CrcBitByBit(byte[] p)
        {
            int i;
            ulong j, c, bit, data;

            // Основное вычисление
            c = mCrcinit_nondirect;

            for (i = 0; i < p.Length; i++)
            {
                data = (ulong)p[i];
                if (m_settings.RefIn != 0)
                {
                    data = (ulong)reflect(data, 8);
                }
                // Двигаемся по всем битам
                for (j = 0x80; j != 0; j >>= 1)
                {
                    bit = c & mCrchighbit;
                    c <<= 1;
                    if ((data & j) != 0)
                    {
                        c |= 1;
                    }
                    if (bit != 0)
                    {
                        c ^= (ulong)m_settings.Polynom;
                    }
                }
            }
            

            // Order zero bits flush the message through the register. The register here is never
            // kept reflected, so only RefOut decides the final reflection.
            for (i = 0; i < m_settings.Order; i++)
            {
                bit = c & mCrchighbit;
                c <<= 1;
                if (bit != 0) c ^= m_settings.Polynom;
            }
            if (m_settings.RefOut != 0) c = reflect(c, m_settings.Order);
            c = c ^ m_settings.CrcXor;
            c = c & mCrcmask;

            return c;
        }

        // "Быстрое" вычисление (побитное)
        public ulong CrcBitByBitFast(byte[] p)
        {
            int i;
            ulong j, c, bit, data;

            // Основное вычисление

            // Задан прямой порядок
            c = mCrcinit_direct;

            for (i = 0; i < p.Length; i++)
            {
                data = (ulong)p[i];

                if (m_settings.RefIn != 0)
                {
                    data = (ulong)reflect(data, 8);
                }
                // Двигаемся по всем битам
                for (j = 0x80; j > 0; j >>= 1)
                {
                    bit = c & mCrchighbit;
                    c <<= 1;
                    if ((data & j) > 0) bit ^= mCrchighbit;
                    if (bit > 0) c ^= m_settings.Polynom;
                }
            }

            if (m_settings.RefOut > 0) c = reflect(c, m_settings.Order);
            c ^= m_settings.CrcXor;
            c &= mCrcmask;

            return c;
        }

        public UInt16 CalcCRCITT(Byte[] p)
        {
            // Fixed CRC-16 with polynomial 0x1021, start value 0xFFFF, no reflection and no final
            // XOR; it uses none of the instance settings.
            uint accum = 0xFFFF;
            for (int i = 0; i < p.Length; i++)
            {
                uint dataByte = ((uint)p[i]) << 8;
                for (int j = 0; j < 8; j++)
                {
                    // Compares the register's bit 15 with the next data bit, since the data byte
                    // is held in bits 8-15, to decide whether to apply the polynomial.
                    if (((accum ^ dataByte) & 0x8000) != 0)
                    {
                        accum = (accum << 1) ^ 0x1021;
                    }
                    else
                    {
                        accum <<= 1;
                    }
                    dataByte <<= 1;
                }
            }
            // accum is never masked inside the loop, so the cast keeps only its low 16 bits.
            return (ushort)accum;
        }
        #endregion

        public override string ToString()
        {
            return m_settings.ToString();
        }

        #region " Internal Calculations "
        /// <summary>
        /// Returns the low bitnum bits of crc in reverse order, and higher bits are dropped. For
        /// example, reflect(0x1, 8) gives 0x80 and reflect(0x3, 4) gives 0xC.
        /// </summary>
        private ulong reflect(ulong crc, int bitnum)
        {

            ulong i, j = 1, crcout = 0;

            for (i = ((ulong)1) << (bitnum - 1); i != 0; i >>= 1)
            {
                if ((crc & i) != 0) crcout |= j;
                j <<= 1;
            }
            return (crcout);
        }

        /// <summary>
        /// For each byte value, the byte is placed in the top 8 bits of an Order-wide register and
        /// clocked 8 times through the polynomial. With RefIn set, the byte is reflected before and
        /// the result after, giving the table that the reflected loops expect.
        /// </summary>
        private void generate_crc_table()
        {
            int i, j;
            ulong bit, crc;

            for (i = 0; i < 256; i++)
            {
                crc = (ulong)(i);
                if (m_settings.RefIn != 0)
                {
                    crc = reflect(crc, 8);
                }
                crc <<= m_settings.Order - 8;

                for (j = 0; j < 8; j++)
                {

                    bit = crc & mCrchighbit;
                    crc <<= 1;
                    if (bit != 0) crc ^= m_settings.Polynom;
                }
                if (m_settings.RefIn!=0) crc = reflect(crc, m_settings.Order);
                crc &= mCrcmask;
                mCrctab[i] = crc;

            }
        }
        #endregion

        #region " Init " 
        private void Init()
        {
            ulong i;
            int j;

            // Built as ((2^(Order-1) - 1) << 1) | 1 rather than (1 << Order) - 1, because a ulong
            // shift count of 64 wraps to 0 in C#, so width 64 would give 0. For Order 16 this
            // yields 0xFFFF.
            mCrcmask = ((((ulong)1 << (m_settings.Order - 1)) - 1) << 1) | 1;
            mCrchighbit = ((ulong)1 << (m_settings.Order - 1));

            // Генерировать lookup table
            generate_crc_table();

            // Сгенерировать CRC регистр
            // Если CRC регистр - не Direct
            if (m_settings.Direct == 0)
            {
                // CrcInit is given in non-direct form; clocking Order zero bits forward through
                // the register turns it into the direct value.
                mCrcinit_nondirect = m_settings.CrcInit;
                i = m_settings.CrcInit;
                for (j = 0; j < m_settings.Order; j++)
                {
                    ulong bit = ((i & mCrchighbit));
                    i <<= 1;
                    if (bit != 0) i ^= m_settings.Polynom;
                }
                i = i & mCrcmask;
                mCrcinit_direct = i;
            }
            else
            {
                // CrcInit is given in direct form. Each pass steps the register in reverse: if the
                // low bit is set the polynomial is XORed out, the register shifts right and that
                // bit returns as the top bit. Order passes give the non-direct value.
                mCrcinit_direct = m_settings.CrcInit;
                i = m_settings.CrcInit;
                for (j = 0; j < m_settings.Order; j++)
                {
                    ulong bit = i & 0x1;
                    if ((i & 0x1) != 0) i ^= m_settings.Polynom;
                    i >>= 1;
                    if (bit != 0) i |= mCrchighbit;
                }
                mCrcinit_nondirect = i;
            }
        }
        #endregion
    }
    #endregion
}
