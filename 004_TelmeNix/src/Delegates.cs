/// <summary>
/// Callback signature taking a sender and an untyped argument object, returning nothing.
/// </summary>
internal delegate void GenericEventHandler(object sender, object e);
