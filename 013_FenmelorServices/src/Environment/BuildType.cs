/*
 * Tells debug builds from release builds; the values are 0 and 1.
 */
using System;

namespace Fenmelor.Services.Environment
{
    public enum BuildType {Debug, Release}
}
