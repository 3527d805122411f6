/*
 * Holds one IEnvironmentService that callers assign and read through the static Instance.
 */
using System;

namespace Fenmelor.Services.Environment
{
    public sealed class EnvironmentService
    {
        public static IEnvironmentService Instance { get; set; }
    }
}
