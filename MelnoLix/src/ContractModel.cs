using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using ProtoBuf;
using ProtoBuf.Meta;

namespace MelnoLix;

/// <summary>
/// The one protobuf-net model of the contract. The client and the service both call
/// <see cref="Configure"/> before the first proxy or service mapping, so both sides number every
/// member and sub-type alike.
/// </summary>
/// <remarks>
/// The default model drops [DataMember]s without Order, cannot build [DataContract] positional
/// records and ignores [KnownType]; here tags are inferred from names, records are built without
/// their constructor, untagged types get their properties numbered in constructor order, and every
/// base/derived pair reachable from IMelnoLix is linked with AddSubType.
/// </remarks>
public static class ContractModel
{
    /// <summary>
    /// Sub-type tags given here start above every member tag of the bases; the tags a base names
    /// in its own [ProtoInclude]s are kept.
    /// </summary>
    private const int FirstSubTypeTag = 2000;

    private static readonly object sync = new object();
    private static bool configured;

    public static void Configure()
    {
        lock (sync)
        {
            if (configured)
                return;

            var model = RuntimeTypeModel.Default;
            model.InferTagFromNameDefault = true;

            var types = ReachableTypes(typeof(IMelnoLix));
            foreach (var type in types)
                AddType(model, type);

            foreach (var baseType in types)
            {
                var metaType = model[baseType];
                var known = new HashSet<Type>(metaType.GetSubtypes().Select(s => s.DerivedType.Type));
                var tag = FirstSubTypeTag;
                foreach (var derived in types.Where(t => t.BaseType == baseType && !known.Contains(t)).OrderBy(t => t.FullName, StringComparer.Ordinal))
                    metaType.AddSubType(tag++, derived);
            }

            configured = true;
        }
    }

    private static void AddType(RuntimeTypeModel model, Type type)
    {
        var isContract = type.IsDefined(typeof(DataContractAttribute), false) || type.IsDefined(typeof(ProtoContractAttribute), false);
        var metaType = model.Add(type, isContract);

        if (!isContract)
        {
            var field = 1;
            foreach (var property in SettableProperties(type))
                metaType.Add(field++, property.Name);
        }

        if (!type.IsValueType && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) == null)
            metaType.UseConstructor = false;
    }

    /// <summary>
    /// Public settable properties declared on the type, the primary constructor's first, in its
    /// parameter order, then the rest in declaration order.
    /// </summary>
    private static IEnumerable<PropertyInfo> SettableProperties(Type type)
    {
        var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(p => p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
            .OrderBy(p => p.MetadataToken)
            .ToList();
        var primary = type.GetConstructors()
            .Where(c => !c.GetParameters().Any(p => p.ParameterType == type))
            .OrderByDescending(c => c.GetParameters().Length)
            .FirstOrDefault();
        var order = primary?.GetParameters().Select(p => p.Name).ToList() ?? new List<string>();
        return properties.OrderBy(p => order.IndexOf(p.Name) is var i && i >= 0 ? i : order.Count);
    }

    /// <summary>
    /// Every type the operations carry, with their members', bases and (for a type used as a
    /// declared type) the sub-classes of its assembly; bases come before their sub-types.
    /// </summary>
    private static List<Type> ReachableTypes(Type contract)
    {
        var result = new List<Type>();
        var seen = new HashSet<Type>();
        var pending = new Queue<Type>();

        void Declared(Type t)
        {
            foreach (var c in Unwrap(t))
            {
                if (!seen.Add(c))
                    continue;
                pending.Enqueue(c);
                foreach (var derived in c.Assembly.GetTypes().Where(d => d.IsClass && !d.ContainsGenericParameters && d != c && c.IsAssignableFrom(d)))
                    Declared(derived);
            }
        }

        foreach (var method in contract.GetMethods())
        {
            Declared(method.ReturnType);
            foreach (var parameter in method.GetParameters())
                Declared(parameter.ParameterType);
        }

        while (pending.Count > 0)
        {
            var type = pending.Dequeue();
            result.Add(type);
            if (type.BaseType != null && type.BaseType != typeof(object) && type.BaseType != typeof(ValueType) && seen.Add(type.BaseType))
                pending.Enqueue(type.BaseType);
            foreach (var member in Members(type))
                Declared(member);
        }

        return result.OrderBy(Depth).ToList();
    }

    private static int Depth(Type type)
    {
        var depth = 0;
        for (var t = type.BaseType; t != null; t = t.BaseType)
            depth++;
        return depth;
    }

    private static IEnumerable<Type> Members(Type type)
    {
        const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        if (type.IsDefined(typeof(DataContractAttribute), false) || type.IsDefined(typeof(ProtoContractAttribute), false))
        {
            foreach (var p in type.GetProperties(flags).Where(m => m.IsDefined(typeof(DataMemberAttribute)) || m.IsDefined(typeof(ProtoMemberAttribute))))
                yield return p.PropertyType;
            foreach (var f in type.GetFields(flags).Where(m => m.IsDefined(typeof(DataMemberAttribute)) || m.IsDefined(typeof(ProtoMemberAttribute))))
                yield return f.FieldType;
        }
        else
        {
            foreach (var p in SettableProperties(type))
                yield return p.PropertyType;
        }
    }

    /// <summary>
    /// The contract types inside a declared type: Task/ValueTask results, array elements,
    /// nullable and generic arguments; framework types themselves are left to protobuf-net.
    /// </summary>
    private static IEnumerable<Type> Unwrap(Type type)
    {
        if (type.IsByRef || type.IsArray)
        {
            foreach (var t in Unwrap(type.GetElementType()))
                yield return t;
            yield break;
        }
        if (type.IsGenericType)
        {
            foreach (var t in type.GetGenericArguments().SelectMany(Unwrap))
                yield return t;
        }
        if (type.IsPrimitive || type.IsEnum || type.IsInterface || type == typeof(string) || type == typeof(object)
            || type.Assembly == typeof(object).Assembly || type.Assembly == typeof(ValueTask).Assembly)
            yield break;
        yield return type;
    }
}
