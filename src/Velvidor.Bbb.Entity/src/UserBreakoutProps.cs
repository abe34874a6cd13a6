/*
 * Binds a MongoDB subdocument's isBreakoutUser flag and parentId string to properties through
 * explicit BSON element names.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    public class UserBreakoutProps
    {
        [BsonElement("isBreakoutUser")]
        public bool IsBreakoutUser { get; set; }
        [BsonElement("parentId")]
        public string ParentId { get; set; }
    }

}
