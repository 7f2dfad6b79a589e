using System;
using SQLite;

namespace SolraTor.Recon.Models
{
    /// <summary>
    /// One answered plate query, as the history lists it.
    /// </summary>
    public class Activity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Plate { get; set; }
        public DateTime CreatedOn { get; set; }
        public string VehicleState { get; set; }
        public string VehicleImage { get; set; }
    }
}
