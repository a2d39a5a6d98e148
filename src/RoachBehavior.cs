/// <summary>
/// The roach walks and turns as WormBehavior does. Its scene sets speed 0, so it stands until
/// EnemyCollider wakes it.
/// </summary>
public class RoachBehavior : WormBehavior {
}
