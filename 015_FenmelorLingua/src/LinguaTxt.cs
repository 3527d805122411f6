namespace Fenmelor.Lingua
{
    /// <summary>
    /// Text numbers known by name.
    /// </summary>
    public static class LinguaTxt
    {
        /// <summary>
        /// Swapping a conflict's teacher: 1 the dialog title, 2 the label of the teacher replaced,
        /// 3 the label of the new one.
        /// </summary>
        public const int changeTeacher = 19170;
    }
}
