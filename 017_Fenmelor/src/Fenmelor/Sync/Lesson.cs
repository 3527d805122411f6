namespace Fenmelor.Sync
{
    public partial class Lesson : Entity
    {
        public unsafe Lesson(CXchgData* pXchgData) : base(pXchgData)
        {
        }

        /// <summary>
        /// Pairing relies on this key; it must agree with the key id the lesson engine reports.
        /// </summary>
        public override bool Compare(Entity pOtherEntity)
        {
            // A lesson is considered a match when they have the same Id (field 18)
            return GetField(18) == pOtherEntity.GetField(18);
        }
    }
}
