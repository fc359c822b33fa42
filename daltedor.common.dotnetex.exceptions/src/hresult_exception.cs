/*
 * A separate exception_t type that adds no members of its own.
 */
namespace daltedor.common.dotnetex.exceptions
{
    public class hresult_exception : exception_t
    {
        public hresult_exception(uint c) : base(c) { }
    }
}
