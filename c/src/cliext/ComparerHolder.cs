/*
 * Holds a single non-generic IComparer in the _Mycomp field.
 */
namespace cliext
{
	internal class ComparerHolder
	{
		internal System.Collections.IComparer _Mycomp;

		public ComparerHolder(System.Collections.IComparer _Comp)
		{	// construct from comparator
			_Mycomp = _Comp;
		}
	}
}
