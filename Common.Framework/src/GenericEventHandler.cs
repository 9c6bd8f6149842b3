/*
 * Void handler delegates for one, two or three contravariant event arguments.
 */
namespace Common.Framework
{
    public delegate void GenericEventHandler<in T>(T arg);
    public delegate void GenericEventHandler<in T, in T1>(T arg, T1 arg1);
    public delegate void GenericEventHandler<in T, in T1, in T2>(T arg, T1 arg1, T2 arg2);
}
