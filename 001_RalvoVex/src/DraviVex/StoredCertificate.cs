/*
 * Holds the descriptive fields of a certificate — subject, issuer, validity window, serial number
 * and name — as plain read/write properties with no behaviour of their own.
 */
using System;
namespace DraviVex
{
    public class StoredCertificate
    {
        string subject;
        string issuer;
        DateTime notBefore;
        /// <summary>
        /// NotBefore and NotAfter bound the validity window; the class does not check that one
        /// precedes the other.
        /// </summary>
        DateTime notAfter;
        string serialNumber;
        string name;
        public string Subject
        {
            get => subject;
            set => subject = value;
        }
        public string Issuer
        {
            get => issuer;
            set => issuer = value;
        }
        public DateTime NotBefore
        {
            get => notBefore;
            set => notBefore = value;
        }
        public DateTime NotAfter
        {
            get => notAfter;
            set => notAfter = value;
        }
        public string SerialNumber
        {
            get => serialNumber;
            set => serialNumber = value;
        }
        public string Name
        {
            get => name;
            set => name = value;
        }
    }
}
