/*
 * Holds a single integer id, afs_id.
 */
namespace TalveRel.SELLERIX.API.Models
{
   public  class MiveniaFileStorage
    {
        public int afs_id { get; set; }
    }
}
