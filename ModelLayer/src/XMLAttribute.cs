/*
 * Marker attributes carrying one read-only Used flag. The parameterless constructors set it to
 * true and the bool constructors store the given value, while TypeAttribute, EnumAttribute and
 * DatTimeAttribute only forward to this base.
 */
using System;

namespace ModelLayer;

public class XMLAttribute : Attribute
{
    private bool _used;

    public XMLAttribute()
    {
        _used = true;
    }

    public XMLAttribute(bool Used)
    {
        _used = Used;
    }

    public bool Used
    {
        get { return _used; }
    }
}


public class TypeAttribute : XMLAttribute
{
    public TypeAttribute() : base() { }

    /// <summary>
    /// The converter argument becomes the Used flag.
    /// </summary>
    public TypeAttribute(bool converter) : base(converter) { }
}

public class EnumAttribute : XMLAttribute
{
    public EnumAttribute() : base() { }

    public EnumAttribute(bool Used) : base(Used) { }
}

public class DatTimeAttribute : XMLAttribute
{
    public DatTimeAttribute() : base() { }

    public DatTimeAttribute(bool Used) : base(Used) { }
}
