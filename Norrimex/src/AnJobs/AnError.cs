/*
 * Plain data holder with three numeric and three text slots that inherits AnObject and makes no
 * native calls. The doubles start at 0 and the strings start empty.
 */
namespace AnJobs
{
    public class AnError : AnObject
    {
        
        private double dV1;
        private double dV2;
        private double dV3;
        private string m_cs1;
        private string m_cs2;
        private string m_cs3;

        public AnError()
        {
            // Strings start as empty rather than null, so S1 to S3 read as "" unless a setter
            // assigns null.
            m_cs1	= string.Empty;
            m_cs2	= string.Empty;
            m_cs3	= string.Empty;
        }

        public double V1
        {
        	get {return dV1;}
        	set {dV1 = value;}
        }
        
        public double V2
        {
        	get {return dV2;}
        	set {dV2 = value;}
        }        
        
         public double V3
        {
        	get {return dV3;}
        	set {dV3 = value;}
        }       
        
        public string S1
        {
        	get {return m_cs1;}
        	set {m_cs1 = value;}
        }	        
        
       public string S2
        {
        	get {return m_cs2;}
        	set {m_cs2 = value;}
        }		              
      
       public string S3
        {
        	get {return m_cs3;}
        	set {m_cs3 = value;}
        }	                      
    }

}
