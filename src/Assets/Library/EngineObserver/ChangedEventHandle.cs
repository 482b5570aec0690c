/*
 * Declares the observer callback signature: a sender plus an ERespond payload.
 */
namespace sydaVio.Observer
{
    public delegate void ChangedEventHandler( object sender, ERespond e );
}
