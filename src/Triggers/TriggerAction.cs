/*
 * Marks whether a trigger event is an enter (Start) or an exit.
 */
namespace Triggers {
    public enum TriggerAction { Start, Exit }
}
