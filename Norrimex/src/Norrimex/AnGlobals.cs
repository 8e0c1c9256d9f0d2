/*
 * Models surveying data: a point observed from an instrument and the station that groups such
 * points. Each AnGlobalPoint keeps two linked pairs of values. One is the polar observation
 * (horizontal angle, zenith angle, slope distance, prism height). The other is the horizontal
 * distance and height difference. CalcInfoDislivello and CalcInfoIncl each fill one pair from the
 * other, and the two measurement constructors call them. A point also has a 3D position and
 * display attributes, and Equals and GetHashCode compare the position alone. AnGlobalStation holds
 * an instrument height and an ObservableCollection of points.
 */
using System;
using System.Security.Permissions;
using System.Collections.ObjectModel;
using DalneRex;

namespace Norrimex
{// AnGlobalPoint
    /// <summary>
    /// The observation pair and the derived pair agree only after one Calc method runs on the
    /// latest values, because the property setters do not recompute anything.
    /// </summary>
    public class AnGlobalPoint
    {

        private string m_csNome = "";
        private string m_csCommento = "";
        private double m_dAngoloOrizz = 0;
        /// <summary>
        /// Zenith angle in gradians: 100 is horizontal, values below 100 look upward, and 200
        /// equals pi radians in the conversions below.
        /// </summary>
        private double m_dAngZenitale = 0;
        private double m_dDistInclinata = 0;
        private double m_dHPrisma = 0;
        private string m_csColore = "N";
        private string m_csStile = "C";
        /// <summary>
        /// Nord, Est and Quota read and write this object's Y, X and Z, so northing and easting map
        /// onto AnPoint3d as (Est, Nord, Quota).
        /// </summary>
        private AnPoint3d m_cPosition = new AnPoint3d();
        private string m_csStationName;
        /// <summary>
        /// Height difference, positive when the target is above the instrument's horizontal,
        /// following the sign flip in CalcInfoDislivello.
        /// </summary>
        private double m_dDislivello = 0;
        private double m_dDistanza = 0;
        private double m_dSquadro = 0;
        private double m_dAltezza = 0;

        private bool m_bIsSelected = false;
        private bool m_bIsExport2d = false;

        private AnPoint3d m_cPointLocal;
        private AnObject m_cAnPointObject;

        public string Nome
        {
            get
            {
                return m_csNome;
            }
            set
            {
                m_csNome = value;
            }
        }

        public string StationName
        {
            get
            {
                return m_csStationName;
            }
            set
            {
                m_csStationName = value;
            }
        }

        public string Commento
        {
            get
            {
                // TrimEnd(null) strips trailing whitespace and stores the result back, so every
                // read also normalises the field; null and empty values pass through unchanged.
                if (!string.IsNullOrEmpty(m_csCommento))
                {
                    m_csCommento = m_csCommento.TrimEnd(null);
                }
                return m_csCommento;
            }
            set
            {
                m_csCommento = value;
            }
        }

        public double HPrisma
        {
            get
            {
                return m_dHPrisma;
            }
            set
            {
                m_dHPrisma = value;
            }
        }

        public double AngZenitale
        {
            get
            {
                return m_dAngZenitale;
            }
            set
            {
                m_dAngZenitale = value;
            }
        }

        public double Angolo
        {
            get
            {
                return m_dAngoloOrizz;
            }
            set
            {
                m_dAngoloOrizz = value;
            }
        }

        public double DistInclinata
        {
            get
            {
                return m_dDistInclinata;
            }
            set
            {
                m_dDistInclinata = value;
            }
        }

        public double Distanza
        {
            get
            {
                return m_dDistanza;
            }
            set
            {
                m_dDistanza = value;
            }
        }

        public double Dislivello
        {
            get
            {
                return m_dDislivello;
            }
            set
            {
                m_dDislivello = value;
            }
        }

        public string Colore
        {
            get
            {
                return m_csColore;
            }
            set
            {
                m_csColore = value;
            }
        }

        public string Stile
        {
            get
            {
                return m_csStile;
            }
            set
            {
                m_csStile = value;
            }
        }

        public double Squadro
        {
            get
            {
                return m_dSquadro;
            }
            set
            {
                m_dSquadro = value;
            }
        }

        public double Altezza
        {
            get
            {
                return m_dAltezza;
            }
            set
            {
                m_dAltezza = value;
            }
        }

        public AnPoint3d Position
        {
            get
            {
                return m_cPosition;
            }
            set
            {
                m_cPosition = value;
            }
        }

        public double Nord
        {
            get
            {
                return m_cPosition.Y;
            }
            set
            {
                m_cPosition.Y = value;
            }
        }

        public double Est
        {
            get
            {
                return m_cPosition.X;
            }
            set
            {
                m_cPosition.X = value;
            }
        }

        public double Quota
        {
            get
            {
                return m_cPosition.Z;
            }
            set
            {
                m_cPosition.Z = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return m_bIsSelected;
            }
            set
            {
                m_bIsSelected = value;
            }
        }

        public bool IsExport2d
        {
            get
            {
                return m_bIsExport2d;
            }
            set
            {
                m_bIsExport2d = value;
            }
        }

        public AnPoint3d PointLocal
        {
            get
            {
                return m_cPointLocal;
            }
            set
            {
                m_cPointLocal = value;
            }
        }

        public AnObject AnPointObject
        {
            get
            {
                return m_cAnPointObject;
            }
            set
            {
                m_cAnPointObject = value;
            }
        }

        /// <summary>
        /// Every field keeps its initializer: empty name and comment, zero measurements, and a new
        /// default AnPoint3d.
        /// </summary>
        public AnGlobalPoint()
        {

        }

        public AnGlobalPoint(AnGlobalPoint cPoint)
        {
            CopyObject(cPoint);
        }

        /// <summary>
        /// The name is overwritten after CopyObject, so only Nome differs from the source's copied
        /// fields.
        /// </summary>
        public AnGlobalPoint(AnGlobalPoint cPoint, string csNewName)
        {
            CopyObject(cPoint);
            m_csNome = csNewName;
        }

        /// <summary>
        /// Copies the name, the comment (trimmed by the Commento getter), both angles, both
        /// distances, the prism height and the height difference. Position, colour, style, station
        /// name, flags, PointLocal and AnPointObject are not copied. Because Equals uses Position
        /// only, a copy's equality with its source depends on positions alone.
        /// </summary>
        private void CopyObject(AnGlobalPoint cPoint)
        {
            m_csNome = cPoint.Nome;
            m_csCommento = cPoint.Commento;
            m_dAngoloOrizz = cPoint.Angolo;
            m_dAngZenitale = cPoint.AngZenitale;
            m_dDistInclinata = cPoint.DistInclinata;
            m_dHPrisma = cPoint.HPrisma;
            m_dDislivello = cPoint.Dislivello;
            m_dDistanza = cPoint.Distanza;
        }

        public AnGlobalPoint(string csName, string csComm)
        {
            m_csNome = csName;
            m_csCommento = csComm;
        }

        public AnGlobalPoint(string csName, string csComm, string csColor, string csStile)
        {
            m_csNome = csName;
            m_csCommento = csComm;
            m_csColore = csColor;
            m_csStile = csStile;
        }
        public AnGlobalPoint(string csName, AnPoint3d cPosition)
        {
            m_csNome = csName;
            m_cPosition = cPosition;
        }

        /// <summary>
        /// Builds a point from a polar observation and derives Distanza and Dislivello at once.
        /// </summary>
        public AnGlobalPoint(string csName, string csComm, double dAngleH, double dAngleV, double dDistIncl, double dHPrisma)
        {
            m_csNome = csName;
            m_csCommento = csComm;
            m_dAngoloOrizz = dAngleH;
            m_dAngZenitale = dAngleV;
            m_dDistInclinata = dDistIncl;
            m_dHPrisma = dHPrisma;
            CalcInfoDislivello();
        }

        /// <summary>
        /// Builds a point from a horizontal distance and a height difference, then derives the
        /// slope distance and zenith angle.
        /// </summary>
        public AnGlobalPoint(string csName, string csComm, double dDist, double dDislivello)
        {
            m_csNome = csName;
            m_csCommento = csComm;
            m_dDistanza = dDist;
            m_dDislivello = dDislivello;
            CalcInfoIncl();
        }

        /// <summary>
        /// Converts the horizontal distance and height difference into slope distance and zenith
        /// gradians. For example, Distanza 10 and Dislivello 10 give alfa = pi/4, DistInclinata
        /// 10/0.7071 = 14.142 and zenith 50.
        /// </summary>
        public void CalcInfoIncl()
        {
            double dAlfa = 0;

            // A zero horizontal distance avoids the division below and forces zenith 100 with
            // slope 0, whatever the height difference.
            if (m_dDistanza == 0)
            {
                m_dDistInclinata = 0;
                m_dAngZenitale = 100;
                return;
            }

            // Atan returns the elevation angle in (-pi/2, pi/2) radians, positive when Dislivello
            // is positive.
            dAlfa = Math.Atan(m_dDislivello / m_dDistanza);

            double dCos = Math.Cos(dAlfa);
            if (dCos != 0)
            {
                m_dDistInclinata = m_dDistanza / dCos;
            }

            // alfa/pi*200 turns radians into gradians of elevation, and subtracting that from 100
            // gives the zenith angle; elevation pi/4 becomes 100 - 50 = 50.
            m_dAngZenitale = -(dAlfa / Math.PI) * 200 + 100;
        }

        /// <summary>
        /// Inverse of CalcInfoIncl. For example, zenith 50 and slope 14.142 give alfa = -pi/4,
        /// Distanza 10 and Dislivello 10. Zenith 100 gives Distanza equal to the slope distance and
        /// Dislivello zero.
        /// </summary>
        public void CalcInfoDislivello()
        {
            double dAlfa = (m_dAngZenitale - 100) / 200 * Math.PI;

            double dDislivello = m_dDistInclinata * Math.Sin(dAlfa);
            double dDistanza = m_dDistInclinata * Math.Cos(dAlfa);

            // alfa is positive for zenith values above 100 (looking down), so the negation makes
            // downward targets negative and upward ones positive.
            m_dDislivello = -dDislivello;
            m_dDistanza = dDistanza;
        }

        /// <summary>
        /// Compares only positions through AnPoint3d.Equals, ignoring names and measurements; null
        /// or any other type returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            AnGlobalPoint cCompare = obj as AnGlobalPoint;

            if (cCompare == null)
            {
                return false;
            }

            return cCompare.Position.Equals(this.Position);
        }

        public override int GetHashCode()
        {
            // The hash comes from Position so that it matches Equals.
            return this.Position.GetHashCode();
        }

        public override string ToString()
        {
            // Joins the values with pipes, formatting the doubles with the current culture; the
            // comment arrives trimmed through its getter.
            return Nome + "|" + Commento + "|" + Angolo.ToString() + "|" + AngZenitale.ToString() + "|" + DistInclinata.ToString() + "|" + HPrisma.ToString();
        }
    }

    // AnGlobalStation
    public class AnGlobalStation
    {
        private string m_csName;
        private string m_csCommento;
        private double m_dHStrum;

        /// <summary>
        /// Starts as an empty collection, which the four-argument constructor keeps when it is
        /// given a null list.
        /// </summary>
        private ObservableCollection<AnGlobalPoint> m_cPointsList = new ObservableCollection<AnGlobalPoint>();

        public string Name
        {
            get
            {
                return m_csName;
            }
            set
            {
                m_csName = value;
            }
        }

        /// <summary>
        /// The first constructor sets this to true, while the second leaves the default false.
        /// </summary>
        public bool Show { get; set; }

        public string Commento
        {
            get
            {
                return m_csCommento;
            }
            set
            {
                m_csCommento = value;
            }
        }

        public double HStrum
        {
            get
            {
                return m_dHStrum;
            }
            set
            {
                m_dHStrum = value;
            }
        }

        public ObservableCollection<AnGlobalPoint> PointsList
        {
            get
            {
                return m_cPointsList;
            }
            set
            {
                m_cPointsList = value;
            }
        }

        /// <summary>
        /// Creates a station together with its first point, named after the station number plus
        /// one.
        /// </summary>
        public AnGlobalStation(string csName, double dFirstDistIncl, double dFirstAngleVert)
        {
            Show = true;
            m_csName = csName;
            m_csCommento = "";
            m_dHStrum = 0;
            m_cPointsList = new ObservableCollection<AnGlobalPoint>();
            // The name goes through AnUtility.ConvertToDouble, and the int cast truncates toward
            // zero. Station "12" yields point "13", and a conversion result of 12.7 would also
            // yield "13".
            int iName = (int)AnUtility.ConvertToDouble(csName);
            iName++;
            AnGlobalPoint cPoint = new AnGlobalPoint(iName.ToString(), "");
            // Only the slope distance and zenith are set, so Distanza and Dislivello stay 0 until
            // CalcInfoDislivello is called.
            cPoint.DistInclinata = dFirstDistIncl;
            cPoint.AngZenitale = dFirstAngleVert;
            m_cPointsList.Add(cPoint);
        }

        public AnGlobalStation(string csName, string csComm, double dHStrum, ObservableCollection<AnGlobalPoint> cPointsList)
        {
            m_csName = csName;
            m_csCommento = csComm;
            m_dHStrum = dHStrum;
            // A non-null list is stored by reference, so the caller and the station share one
            // collection and its change notifications.
            if (cPointsList != null)
            {
                m_cPointsList = cPointsList;
            }
        }
    }
}
