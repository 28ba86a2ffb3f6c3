using System;
using System.Diagnostics;
using System.IO;
using Mono.Cecil;
using Mono.Collections.Generic;
using dnlib.DotNet;
using dnlib.DotNet.MD;
using dnlib.PE;

/// <summary>
/// Holds the details of one .NET .EXE/.DLL. The static helpers wrap the System.IO, FileVersionInfo,
/// Cecil and dnlib calls used to fill the properties.
/// </summary>
class AssemblyInspector
{
    /// <summary>
    /// Returns the file name of the target .NET .EXE/.DLL
    /// </summary>
    public string FileName { get; protected set; }

    /// <summary>
    /// Returns the size of the target .NET .EXE/.DLL in bytes
    /// </summary>
    public long FileSize { get; protected set; }

    /// <summary>
    /// Returns the last write time in DateTime of the target .NET .EXE/.DLL
    /// </summary>
    public DateTime LastWriteTime { get; protected set; }

    /// <summary>
    /// Returns the Win32 binary FileDescription of the .NET assembly
    /// </summary>
    public string FileDescription { get; protected set; }

    /// <summary>
    /// Returns the Win32 binary ProductVersion of the .NET assembly
    /// </summary>
    public string ProductVersion { get; protected set; }

    /// <summary>
    /// Returns the Win32 binary CompanyName of the .NET assembly
    /// </summary>
    public string CompanyName { get; protected set; }

    /// <summary>
    /// Returns the Win32 binary LegalCopyright of the .NET assembly
    /// </summary>
    public string LegalCopyright { get; protected set; }

    /// <summary>
    /// Returns the assembly.Name of the .NET assembly
    /// </summary>
    public string AssemblyName { get; protected set; }

    /// <summary>
    /// Returns the assembly.FullName of the .NET assembly
    /// </summary>
    public string AssemblyFullName { get; protected set; }

    /// <summary>
    /// Returns the assembly.Culture of the .NET assembly
    /// </summary>
    public string Culture { get; protected set; }

    /// <summary>
    /// Returns the assembly.PublicKeyToken of the .NET assembly
    /// </summary>
    public string PublicKeyToken { get; protected set; }

    /// <summary>
    /// Returns the runtime version that the target .NET .EXE/.DLL was compiled against
    /// </summary>
    public string RuntimeVersion { get; protected set; }

    /// <summary>
    /// Returns the target machine of the .NET assembly
    /// </summary>
    public string TargetMachine { get; protected set; }

    /// <summary>
    /// Returns the platform classification of the target .NET assembly
    /// </summary>
    public string Platform { get; protected set; }

    /// <summary>
    /// Returns the internal name of the .NET assembly
    /// </summary>
    public string InternalName { get; protected set; }

    /// <summary>
    /// Returns the framework named by the assembly's TargetFrameworkAttribute, empty when it has none
    /// </summary>
    public string TargetFramework { get; protected set; }

    /// <summary>
    /// Every string starts empty rather than null, so IsEmptyString and display code work before
    /// inspection or after a failed one.
    /// </summary>
    public AssemblyInspector()
    {
        FileName = string.Empty;
        FileSize = 0L;
        LastWriteTime = default(DateTime);
        FileDescription = string.Empty;
        ProductVersion = string.Empty;
        CompanyName = string.Empty;
        LegalCopyright = string.Empty;
        AssemblyName = string.Empty;
        AssemblyFullName = string.Empty;
        Culture = string.Empty;
        PublicKeyToken = string.Empty;
        RuntimeVersion = string.Empty;
        TargetMachine = string.Empty;
        Platform = string.Empty;
        InternalName = string.Empty;
        TargetFramework = string.Empty;
    }

    /// <summary>
    /// Fills every property from the .NET .EXE/.DLL at path. A missing file throws
    /// FileNotFoundException; a file that is not a .NET assembly throws what the library throws.
    /// </summary>
    public void Inspect(string path)
    {
        if (!FileExists(path))
            throw CreateFileNotFoundException("File not found: " + path, path);

        ModuleDefMD module = LoadModule(path, NewModuleContext());
        try
        {
            AssemblyDef assembly = GetAssembly(module);
            AssemblyName = FromUtf8String(GetAssemblyName(assembly));
            AssemblyFullName = GetAssemblyFullName(assembly);
            Culture = FromUtf8String(GetCulture(assembly));
            dnlib.DotNet.PublicKeyToken token = GetPublicKeyToken(assembly);
            PublicKeyToken = PublicKeyBase.IsNullOrEmpty2(token) ? string.Empty : ObjectToString(token);
            RuntimeVersion = GetMetadataVersion(GetModuleMetadata(module));
            Machine machine = GetMachineType(GetFileHeader(GetNtHeaders(GetPEImage(GetMetadata(module)))));
            TargetMachine = machine.ToString();
            Platform = GetPlatform(machine, GetCorFlags(module));
        }
        finally
        {
            DisposeResource(module);
        }

        AssemblyDefinition definition = ReadAssemblyDefinition(path);
        try
        {
            foreach (Mono.Cecil.CustomAttribute attribute in GetCustomAttributes(definition))
            {
                if (AreEqual(GetMemberFullName(GetAttributeType(attribute)), "System.Runtime.Versioning.TargetFrameworkAttribute"))
                    TargetFramework = ObjectToString(GetConstructorArguments(attribute)[0].Value);
            }
        }
        finally
        {
            DisposeResource(definition);
        }

        FileInfo fileInfo = CreateFileInfo(path);
        FileName = GetFileNameOnly(path);
        FileSize = GetFileLength(fileInfo);
        LastWriteTime = GetLastWriteTime(fileInfo);
        FileVersionInfo versionInfo = GetFileVersionInfo(path);
        FileDescription = GetFileDescription(versionInfo) ?? string.Empty;
        ProductVersion = GetProductVersion(versionInfo) ?? string.Empty;
        CompanyName = GetCompanyName(versionInfo) ?? string.Empty;
        LegalCopyright = GetLegalCopyright(versionInfo) ?? string.Empty;
        InternalName = versionInfo.InternalName ?? string.Empty;
    }

    /// <summary>
    /// An I386 image that is IL only and does not require 32 bits runs on any CPU; with the
    /// 32BitPreferred flag it prefers 32 bits. Other machine types name their platform.
    /// </summary>
    internal static string GetPlatform(Machine machine, ComImageFlags flags)
    {
        switch (machine)
        {
            case Machine.I386:
                if ((flags & ComImageFlags.Bit32Preferred) != 0)
                    return "AnyCPU 32-bit preferred";
                return (flags & ComImageFlags.ILOnly) != 0 && (flags & ComImageFlags.Bit32Required) == 0 ? "AnyCPU" : "x86";
            case Machine.AMD64:
                return "x64";
            case Machine.IA64:
                return "Itanium";
            case Machine.ARMNT:
                return "ARM";
            default:
                return machine.ToString();
        }
    }

    internal static bool IsEmptyString(string value)
    {
        return string.IsNullOrEmpty(value);
    }

    internal static bool FileExists(string path)
    {
        // Returns false instead of throwing for a null, invalid or inaccessible path.
        return File.Exists(path);
    }

    internal static FileNotFoundException CreateFileNotFoundException(string message, string fileName)
    {
        return new FileNotFoundException(message, fileName);
    }

    internal static string GetFileNameOnly(string path)
    {
        // Drops the directory, so C:\bin\App.dll gives App.dll. A path ending in a separator gives
        // an empty string.
        return Path.GetFileName(path);
    }

    /// <summary>
    /// Cecil can keep the file open while reading, so the returned definition should go to
    /// DisposeResource when done.
    /// </summary>
    internal static AssemblyDefinition ReadAssemblyDefinition(string path)
    {
        return AssemblyDefinition.ReadAssembly(path);
    }

    internal static Collection<Mono.Cecil.CustomAttribute> GetCustomAttributes(AssemblyDefinition assembly)
    {
        return assembly.CustomAttributes;
    }

    internal static TypeReference GetAttributeType(Mono.Cecil.CustomAttribute attribute)
    {
        return attribute.AttributeType;
    }

    internal static string GetMemberFullName(MemberReference member)
    {
        return member.FullName;
    }

    internal static bool AreEqual(string left, string right)
    {
        // This is an ordinal, case-sensitive comparison, and two nulls compare equal.
        return left == right;
    }

    internal static Collection<Mono.Cecil.CustomAttributeArgument> GetConstructorArguments(Mono.Cecil.CustomAttribute attribute)
    {
        // Values come in the attribute constructor's parameter order.
        return attribute.ConstructorArguments;
    }

    internal static void DisposeResource(IDisposable resource)
    {
        resource.Dispose();
    }

    internal static ModuleContext NewModuleContext()
    {
        return ModuleDef.CreateModuleContext();
    }

    internal static ModuleDefMD LoadModule(string path, ModuleContext context)
    {
        // The module holds the file until it is disposed.
        return ModuleDefMD.Load(path, context);
    }

    internal static dnlib.DotNet.MD.Metadata GetMetadata(ModuleDefMD module)
    {
        return module.Metadata;
    }

    internal static IPEImage GetPEImage(dnlib.DotNet.MD.Metadata metadata)
    {
        return metadata.PEImage;
    }

    internal static ImageNTHeaders GetNtHeaders(IPEImage image)
    {
        return image.ImageNTHeaders;
    }

    internal static ImageFileHeader GetFileHeader(ImageNTHeaders headers)
    {
        return headers.FileHeader;
    }

    /// <summary>
    /// The COFF machine field alone cannot tell AnyCPU from x86, because an AnyCPU image built as
    /// PE32 reports I386.
    /// </summary>
    internal static Machine GetMachineType(ImageFileHeader header)
    {
        return header.Machine;
    }

    /// <summary>
    /// The ILOnly, 32BitRequired and 32BitPreferred flags are what separate AnyCPU, x86 and
    /// prefer-32-bit images that share one machine type.
    /// </summary>
    internal static ComImageFlags GetCorFlags(ModuleDef module)
    {
        return module.Cor20HeaderFlags;
    }

    internal static dnlib.DotNet.MD.Metadata GetModuleMetadata(ModuleDefMD module)
    {
        return module.Metadata;
    }

    internal static string GetMetadataVersion(dnlib.DotNet.MD.Metadata metadata)
    {
        // This is the metadata root version string, for example v4.0.30319. It names the runtime
        // the image targets, not the assembly version.
        return metadata.VersionString;
    }

    internal static AssemblyDef GetAssembly(ModuleDef module)
    {
        return module.Assembly;
    }

    internal static UTF8String GetAssemblyName(AssemblyDef assembly)
    {
        return assembly.Name;
    }

    internal static UTF8String ToUtf8String(string value)
    {
        return (UTF8String)value;
    }

    internal static string FromUtf8String(UTF8String value)
    {
        return (string)value;
    }

    internal static string GetAssemblyFullName(AssemblyDef assembly)
    {
        return assembly.FullName;
    }

    internal static UTF8String GetCulture(AssemblyDef assembly)
    {
        return assembly.Culture;
    }

    internal static dnlib.DotNet.PublicKeyToken GetPublicKeyToken(AssemblyDef assembly)
    {
        return assembly.PublicKeyToken;
    }

    /// <summary>
    /// Throws NullReferenceException on null, so a value that may be absent must be checked before
    /// this call.
    /// </summary>
    internal static string ObjectToString(object value)
    {
        return value.ToString();
    }

    internal static FileVersionInfo GetFileVersionInfo(string path)
    {
        // Throws FileNotFoundException for a missing file. Its string fields are null when the
        // version resource lacks them.
        return FileVersionInfo.GetVersionInfo(path);
    }

    internal static string GetFileDescription(FileVersionInfo info)
    {
        return info.FileDescription;
    }

    internal static string GetProductVersion(FileVersionInfo info)
    {
        return info.ProductVersion;
    }

    internal static string GetCompanyName(FileVersionInfo info)
    {
        return info.CompanyName;
    }

    internal static string GetLegalCopyright(FileVersionInfo info)
    {
        return info.LegalCopyright;
    }

    internal static FileInfo CreateFileInfo(string path)
    {
        return new FileInfo(path);
    }

    internal static long GetFileLength(FileInfo info)
    {
        // Throws FileNotFoundException if the path is missing or names a directory. LastWriteTime
        // returns a fixed placeholder instead of throwing.
        return info.Length;
    }

    internal static DateTime GetLastWriteTime(FileSystemInfo info)
    {
        return info.LastWriteTime;
    }
}
