/*
 * Holds two independent boolean options, each false until set.
 */
namespace Fenmelor.Services.Administration
{
    public sealed class LessonSyncSettings
    {
        public bool IdentifierForeignOwner { get; set; }
        public bool ResolveLocalSuperClasses { get; set; }
    }
}
