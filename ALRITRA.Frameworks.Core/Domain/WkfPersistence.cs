/*
 * Defines the well-known field record and a SqlPersistence subclass that lists such fields through
 * a stored procedure on the "trackstar" connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using ALRITRA.Frameworks.Core.Persistence;

namespace ALRITRA.Frameworks.Core.Domain
{
  /// <summary>
  /// The data contract names set the serialized member names, such as lastUpdated.
  /// </summary>
  [DataContract(Name = "wellKnownField")]
  public class WellKnownField
  {
    [DataMember(Name = "id")]
    public string Id { get; set; }
    [DataMember(Name = "name")]
    public string Name { get; set; }
    [DataMember(Name = "lastUpdated")]
    public DateTime? LastUpdated { get; set; }
  }

  public class WkfPersistence : ALRITRA.Frameworks.Core.Persistence.SqlPersistence
  {
    protected override string ConnectionStr
    {
      get { return DemandConnectionStr("trackstar"); }
    }

    public IEnumerable<WellKnownField> GetWkfs(DateTime? updatedSince)
    {
      return ExecuteSprocOrThrow("sp_get_well_known_fields", rdr => new WellKnownField()
      {
        Id = Read<string>(rdr, "id"),
        Name = Read<string>(rdr, "name"),
        LastUpdated = ReadNullableDateTimeUtc(rdr, "last_updated")
      },
      CreateInputParameter("@updated_since", updatedSince));
    }

  }

}
