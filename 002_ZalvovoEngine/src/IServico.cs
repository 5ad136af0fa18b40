/*
 * Declares a service contract with separate Initialize and UnloadContent steps.
 */
namespace Zalvovo.Engine
{
    public interface IServico
    {
        void Initialize();
        void UnloadContent();
    }
}
