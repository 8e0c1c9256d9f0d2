/*
 * Holds the credentials and context that ServiceConnectHelper serializes into the outgoing "Login"
 * SOAP header in namespace "MAP_NS": login, password, nation id, client id and an optional logged
 * user id. Each private field backs one [DataMember] property, so all five values are serialized.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace SelraVo
{
    [DataContract]
    public class OblaLix
    {
        private string m_csLogin = string.Empty;
        private string m_csPsw = string.Empty;
        /// <summary>
        /// Defaults to 1 when the caller does not set it; the nation-id overload of ConnectService
        /// always overwrites it.
        /// </summary>
        private int m_nIdNation = 1;
        private string m_csClientId = string.Empty;
        /// <summary>
        /// Null means no logged user id has been set.
        /// </summary>
        private Nullable<int> m_nIdLoggedUser;

        [DataMember]
        public Nullable<int> LoggedUserId
        {
            get { return this.m_nIdLoggedUser; }
            set { this.m_nIdLoggedUser = value; }
        }

        [DataMember]
        public string ClientId
        {
            get { return this.m_csClientId; }
            set { this.m_csClientId = value; }
        }

        [DataMember]
        public string Psw
        {
            get { return this.m_csPsw; }
            set { this.m_csPsw = value; }
        }

        [DataMember]
        public int IdNation
        {
            get { return this.m_nIdNation; }
            set { this.m_nIdNation = value; }
        }

        [DataMember]
        public string Login
        {
            get { return this.m_csLogin; }
            set { this.m_csLogin = value; }
        }
    }
}
