/// <summary>
/// Mover of the right-lane cars (implementationTestSecLane): the same as MoveCarSC, under its own
/// name so that SwitchingLane and the walls can tell the lanes apart.
/// </summary>
public class MoveCar : MoveCarSC {
}
