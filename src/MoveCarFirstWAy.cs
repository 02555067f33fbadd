/// <summary>
/// Mover of the left-lane cars (implementationTestFirstLane): the same as MoveCarSC, under its own
/// name so that SwitchingLane and the walls can tell the lanes apart.
/// </summary>
public class MoveCarFirstWAy : MoveCarSC {
}
