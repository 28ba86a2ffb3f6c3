using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Module = EdeqgiEqRFoObgcIOYPheACUHKXG;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCode]
internal class Resources2
{
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal Resources2()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
            {
                resourceMan = CreateResourceManager(Module.KxQOkYxktpWLCZJQxGMyNKdWIcdiA<string>(115576049u), GetAssembly(GetTypeFromHandle(typeof(Resources2).TypeHandle)));
            }
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    internal static Bitmap MoveDownImage => (Bitmap)GetObject(ResourceManager, Module.KxQOkYxktpWLCZJQxGMyNKdWIcdiA<string>(3320807449u), resourceCulture);

    internal static Bitmap MoveUpImage => (Bitmap)GetObject(ResourceManager, Module.XJaYojcPNdbnPOSUWVxaezALsKMp<string>(774357879u), resourceCulture);

    internal static Bitmap BitmapTertiary => (Bitmap)GetObject(ResourceManager, Module.URbjBTEEItxyCbflBapQhjMCVtAI<string>(900436504u), resourceCulture);

    internal static Icon MainForm2Icon => (Icon)GetObject(ResourceManager, Module.xAdgKRfdUYnCtwhpEGMHAyicnEHE<string>(631526416u), resourceCulture);

    internal static Bitmap BitmapQuaternary => (Bitmap)GetObject(ResourceManager, Module.lXgAXDEstqKjQWrFklNihGHIvLjW<string>(3167882740u), resourceCulture);

    internal static Bitmap WebsiteImage => (Bitmap)GetObject(ResourceManager, Module.URbjBTEEItxyCbflBapQhjMCVtAI<string>(3347358931u), resourceCulture);

    internal static Bitmap AboutPageImage => (Bitmap)GetObject(ResourceManager, Module.lXgAXDEstqKjQWrFklNihGHIvLjW<string>(654330392u), resourceCulture);

    internal static Bitmap AboutImage => (Bitmap)GetObject(ResourceManager, Module.xAdgKRfdUYnCtwhpEGMHAyicnEHE<string>(79417737u), resourceCulture);

    internal static Bitmap OpenImage => (Bitmap)GetObject(ResourceManager, Module.KxQOkYxktpWLCZJQxGMyNKdWIcdiA<string>(1077359369u), resourceCulture);

    internal static Bitmap DetailsImage => (Bitmap)GetObject(ResourceManager, Module.KxQOkYxktpWLCZJQxGMyNKdWIcdiA<string>(2936414971u), resourceCulture);

    internal static Icon MainIcon => (Icon)GetObject(ResourceManager, Module.XJaYojcPNdbnPOSUWVxaezALsKMp<string>(3500827591u), resourceCulture);

    internal static Bitmap HelpPageImage => (Bitmap)GetObject(ResourceManager, Module.KxQOkYxktpWLCZJQxGMyNKdWIcdiA<string>(2679975069u), resourceCulture);

    internal static Bitmap CheckUpdatesImage => (Bitmap)GetObject(ResourceManager, Module.XJaYojcPNdbnPOSUWVxaezALsKMp<string>(4285076383u), resourceCulture);

    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }

    internal static Assembly GetAssembly(Type type)
    {
        return type.Assembly;
    }

    internal static ResourceManager CreateResourceManager(string baseName, Assembly assembly)
    {
        return new ResourceManager(baseName, assembly);
    }

    internal static object GetObject(ResourceManager manager, string name, CultureInfo culture)
    {
        return manager.GetObject(name, culture);
    }
}
