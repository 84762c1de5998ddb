namespace LANNORA
{
    // Any class that can receive a game event must implement this interface.

    public interface IGameEventListener
    {
        /// <summary>
        /// parameters is the same array that was passed to Raise, and every listener receives it in
        /// turn.
        /// </summary>
        void OnEventRaised(GameEvent gameEvent, object[] parameters);
    }
}
