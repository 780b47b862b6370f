/// <summary>
/// Passes the purchased item id and the order id, both as plain strings.
/// </summary>
public delegate void OnPurchase(string itemId, string orderId);
