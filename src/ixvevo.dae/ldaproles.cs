namespace ixvevo.dae {
    using System;
    using System.DirectoryServices;
    using Microsoft.Win32;
    using System.Security.Principal;
    using System.Security.Cryptography;

    public class ldapRoles {

        private string[] m_LDAPConfiguration = new string[10];

        //LDAP Configuration Array Position
        //[0] = isNT4 - (0) = False (1) = True
        //[1] = Referral - Option returned in the search results 
        //          0) None - Search Only the contents of the root node or entry. 
        //          1) Follow if reference returned is outside the server scope. Default
        //          2) Subordinate - Search the subordinate references and no external references will be returned.
        //          3) All 
        //[2] = LDAPPath - path of the  domain controller to authenticate against
        //[3] = Root - The path identifying the root of the Directory Enry subtree.
        //[4] = Page Size - defines the number of objects that will be returned with each iteration if it is greater  
        //          than 0. This will stop an Active Directory Command Limit if an enterprise.
        //[5] = Server Time Limit - indicates how long Active Directory should wait for a response.
        //[6] = PBOUser - Location of the Users container of the Business Object - typically an Organizational Unit
        //[7] = PBOUserRoles - Location of the Roles container of the Business Object - typically an Organizational Unit
        //[8] = PBODomains - Location of the Domain or Network container of the Business Object - typically an Organizational Unit
        //[9] = PBOTrusted - Location of the Trusted Domain container of the Business Object - typically an Organizational Unit
        public ldapRoles() {
        }

        public string[] LDAPConfiguration {
            get { 
                RegistryKey var;
                var = Registry.LocalMachine;
                var = var.OpenSubKey(@"SOFTWARE\Velvito-Calmelix\SAM\identity\ASPNET_SETREG");
                m_LDAPConfiguration[0] = ((string)(var.GetValue("isNT4")));
                m_LDAPConfiguration[1] = ((string)(var.GetValue("Referral")));
                m_LDAPConfiguration[2] = ((string)(var.GetValue("LDAPPath")));
                m_LDAPConfiguration[3] = ((string)(var.GetValue("Root")));
                m_LDAPConfiguration[4] = ((string)(var.GetValue("SearchSize")));
                m_LDAPConfiguration[5] = ((string)(var.GetValue("SearchTimeOut")));
                m_LDAPConfiguration[6] = ((string)(var.GetValue("PBOUser")));
                m_LDAPConfiguration[7] = ((string)(var.GetValue("PBOUserRoles")));
                m_LDAPConfiguration[8] = ((string)(var.GetValue("PBODomains")));
                m_LDAPConfiguration[9] = ((string)(var.GetValue("PBOTrusted")));
                var.Close();
                
				return m_LDAPConfiguration;
			}
        }
    }
}
