/*
 * Provides base audit fields. Creation stamps are required, update and delete stamps are nullable,
 * and IsActive starts true.
 */
using System;

namespace VELVOVEX.Desktop.Models
{
    public abstract class AuditModel
    {
        public int CreatedBy { get; set; }

        public DateTime CreatedAt { get; set; }

        public int? UpdatedBy { get; set; }

        public DateTime? UpdatedAt { get; set; }

        public int? DeletedBy { get; set; }

        public DateTime? DeletedAt { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsActive { get; set; } = true;
    }
}
