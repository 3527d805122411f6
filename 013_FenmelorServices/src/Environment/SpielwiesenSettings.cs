/*
 * Connection settings for the Spielwiese: server name and port, Mandant, user credentials, a Uuid,
 * an application name and a receive timeout, which SettingsService keeps in the global store.
 * Equality is by value over most of the fields.
 */
using System;

using Fenmelor.FrameworkExtensions.Configuration;

namespace Fenmelor.Services.Environment

{
    sealed public class SpielwiesenSettings
    {
        public int Version { get; set; }
        public string Servername { get; set; }
        public int Serverport { get; set; }
        public string Mandant { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Secret { get; set; }
        public bool Https { get; set; }
        public string Uuid { get; set; }
        public string ApplicationName { get; set; }
        public int ReceiveTimeout { get; set; }
        /// <summary>
        /// String members start empty so Equals can call Equals on them; ApplicationName is left
        /// null and ReceiveTimeout at 0.
        /// </summary>
        public SpielwiesenSettings()
        {
            Version = 0;
            Serverport = 0;
            Https = false;
            Servername = "";
            Mandant = "";
            User = "";
            Password = "";
            Secret = "";
            Uuid = "";
        }

        /// <summary>
        /// Numbers and the flag are compared first, then strings ordinally; ApplicationName and
        /// ReceiveTimeout are not compared, so instances differing only there are equal.
        /// </summary>
        public override bool Equals(object obj)
        {

            var other = obj as SpielwiesenSettings;
            if (other == null)
            {
                return false;
            }
            if (other.Version != Version)
            {
                return false;
            }
            if (other.Serverport != Serverport)
            {
                return false;
            }
            if (other.Https != Https)
            {
                return false;
            }
            if (!other.Servername.Equals(Servername))
            {
                return false;
            }
            if (!other.Mandant.Equals(Mandant))
            {
                return false;
            }
            if (!other.User.Equals(User))
            {
                return false;
            }
            if (!other.Password.Equals(Password))
            {
                return false;
            }
            if (!other.Secret.Equals(Secret))
            {
                return false;
            }
            if (!other.Uuid.Equals(Uuid))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
