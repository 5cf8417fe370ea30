namespace EasyConnect
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Licence holder data shown in the about window
    /// </summary>
    [DataContract(Name = "License")]
    public class License
    {
        /// <summary>
        /// The DataMember names fix the XML element names, so a property can be renamed without
        /// breaking stored files.
        /// </summary>
        [DataMember(Name = "CustomerName")]
        public string CustomerName { get; set; }

        [DataMember(Name = "Address")]
        public string Address { get; set; }

        [DataMember(Name = "City")]
        public string City { get; set; }

        [DataMember(Name = "Country")]
        public string Country { get; set; }

        [DataMember(Name = "LicenseNumber")]
        public string LicenseNumber { get; set; }
    }
}
