// Stand-in for the maker's Quatevia.Pmsi.Exceptions library (not available): the exceptions
// that the file filters throw, each carrying its message.
using System;

namespace Quatevia.Pmsi.Exceptions
{
    public class FiltreFichierFormateException : Exception
    {
        public FiltreFichierFormateException(string message) : base(message) { }
    }

    public class FiltreSelonFormatException : Exception
    {
        public FiltreSelonFormatException(string message) : base(message) { }
    }
}
