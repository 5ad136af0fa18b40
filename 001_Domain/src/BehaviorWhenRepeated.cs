/*
 * Selects how Entity.Add reacts when a component's type is already present.
 */
namespace Zalvovo.Ecs
{
    public enum BehaviorWhenRepeated
    {
        Ignore,
        Replace,
        Error
    }
}
