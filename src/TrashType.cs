/// <summary>
/// The kind of trash in a cleaning level, which decides the tool that removes it.
/// </summary>
public enum TrashType
{
    DraggableTrash,
    Broomable,
    Rakeable,
    Clippable,
    Dirt,
    Dustable,
    Foam
}
