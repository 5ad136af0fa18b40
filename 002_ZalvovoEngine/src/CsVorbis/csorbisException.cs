/*
 * Exception whose message, when one is given, is prefixed with "csorbis: ".
 */
using System;

namespace Zalvovo.Engine.CsVorbis
{
    public class csorbisException : Exception
    {
        public csorbisException() {}
        public csorbisException(String s) : base("csorbis: " + s) { }
    }
}
