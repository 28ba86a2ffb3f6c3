// Stand-in for the program's hidden-string table. Each method returns the id itself as text;
// it decodes nothing.
public static class EdeqgiEqRFoObgcIOYPheACUHKXG
{
    public static T KxQOkYxktpWLCZJQxGMyNKdWIcdiA<T>(uint id) => (T)(object)id.ToString();

    public static T XJaYojcPNdbnPOSUWVxaezALsKMp<T>(uint id) => (T)(object)id.ToString();

    public static T URbjBTEEItxyCbflBapQhjMCVtAI<T>(uint id) => (T)(object)id.ToString();

    public static T xAdgKRfdUYnCtwhpEGMHAyicnEHE<T>(uint id) => (T)(object)id.ToString();

    public static T lXgAXDEstqKjQWrFklNihGHIvLjW<T>(uint id) => (T)(object)id.ToString();
}
