/*
 * Carries a server, user and domain name for runtime serialization, plus a store name that is kept
 * in memory only.
 */
using System;

namespace PrinoVex.ExportImportMigration
{
    [Serializable]
    public class Serialization
    {
        private string serverName;
        private string userName;
        private string domainName;
        /// <summary>
        /// NonSerialized leaves the store name out of the serialized form, so an instance read back
        /// by a formatter, which does not run the constructor, has it null rather than "Local
        /// Store".
        /// </summary>
        [NonSerialized]
        private string storeName;
        /// <summary>
        /// Plain pass-through to the field with no checks; null is accepted, as in the other two
        /// properties.
        /// </summary>
        public string StrSrzServerName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return serverName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                serverName = value;
            }
        }
        public string StrSrzUserName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return userName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                userName = value;
            }
        }
        public string StrSrzDomainName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return domainName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                domainName = value;
            }
        }
        /// <summary>
        /// Gives a new instance the "Local Store" name and null user and domain names; the server
        /// name also starts null, since reference fields default to null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Serialization()
        {
            storeName = "Local Store";
            StrSrzUserName = null;
            StrSrzDomainName = null;
        }// Serialization ()
    }
}
