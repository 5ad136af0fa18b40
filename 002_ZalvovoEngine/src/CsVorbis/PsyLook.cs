/*
 * Declares an empty class whose only member is a private, empty init method.
 */
namespace Zalvovo.Engine.CsVorbis
{
	internal class PsyLook
	{
		private void init(PsyInfo vi, int n, int rate) {}
	}
}
