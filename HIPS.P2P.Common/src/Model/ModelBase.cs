/*
 * Gives every model class that derives from it the same four audit fields; nothing here fills them
 * in.
 */
using System;

namespace HIPS.P2P.Common.Model
{
    public abstract class ModelBase
    {
        public DateTime DateCreated { get; set; }
        public string UserCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string UserModified { get; set; }
    }
}
