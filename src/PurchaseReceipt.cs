/*
 * Plain data holder for one purchase's identifiers, receipt payload, state and validation retries.
 */
using UnityEngine;

public class PurchaseReceipt
{
  public string productId;
  public string transactionId;
  public string receiptData;
  public string signature;
  public int transactionState;
  public int quantity;
  public int validateRetryCount;
}
