/// <summary>
/// Trigger component through which a Coin receives its ball contacts.
/// </summary>
public class CoinBallCollider : ActorCollider<Ball>
{
}
