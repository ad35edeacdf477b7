/*
 * Supplies the key and audit columns that the entity classes inherit. A generic Id is marked as
 * primary key with database-generated identity, and integer and string specialisations override
 * it. Further variants add nullable created and updated timestamps and user names capped at 100
 * characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GalmeRia.TranscranialBrain.Data.Models
{
    public class BaseEntity<T>
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual T Id { get; set; }
    }
    /// <summary>
    /// Overrides Id as int and repeats the key and identity attributes on the override.
    /// </summary>
    public class BaseEntityInteger : BaseEntity<int>
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }
    }
    public class BaseEntityIntegerWithDate : BaseEntityInteger
    {
        public DateTime? Created { get; set; }

        [MaxLength(100)]
        public string CreatedBy { get; set; }
        public DateTime? Updated { get; set; }

        [MaxLength(100)]
        public string UpdatedBy { get; set; }
    }
    public class BaseEntityString : BaseEntity<string>
    {
        [Key]
        [MaxLength(36)]
        public override string Id { get; set; }
    }
    public class BaseEntityStringWithDate : BaseEntityString
    {
        public DateTime? Created { get; set; }

        [MaxLength(100)]
        public string CreatedBy { get; set; }
        public DateTime? Updated { get; set; }

        [MaxLength(100)]
        public string UpdatedBy { get; set; }
    }
}
