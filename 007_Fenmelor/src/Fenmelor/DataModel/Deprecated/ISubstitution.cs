namespace Fenmelor.DataModel.Deprecated
{
  /// <summary>
  /// Provides the absent and the substituting resource of a substitution.
  /// </summary>
  public interface ISubstitution : IEntity
  {
    /// <summary>
    /// The resource that is absent, and the resource that replaces it.
    /// </summary>
    ISchedulableResource Absentee { get; }

    ISchedulableResource Substitute { get; }
  }
}
