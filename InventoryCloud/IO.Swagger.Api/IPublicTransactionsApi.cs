/*
 * Declares batch inventory transactions and transaction searches. Each write takes a List of
 * request models and returns a list-shaped result, while the two searches take InventorySearch.
 */
using System.Collections.Generic;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicTransactionsApi
    {
        PelmeviaResultOfListOfAdjustmentResponseModel PublicTransactionsAdjustQuantities(List<AdjustmentRequestModel> models);
        /// <summary>
        /// Check-in nests a list of PelmeviaResult wrappers inside the outer result, so each entry
        /// has its own result wrapper.
        /// </summary>
        PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel PublicTransactionsCheckInAddTransaction(List<CheckInTransactionRequestModel> transactions);
        PelmeviaResultOfListOfItemTransactionModel PublicTransactionsGetItemTransactions(InventorySearch search);
        PelmeviaResultOfListOfAddTransactionResponseModel PublicTransactionsPerformTransactionAddMultiple(List<AddTransactionRequestModel> transactions);
        /// <summary>
        /// The move rule returns Int32 values rather than response models.
        /// </summary>
        PelmeviaResultOfListOfInt32 PublicTransactionsPerformTransactionInventoryMoveRule(List<MoveTransactionRequestModel> models);
        PelmeviaResultOfListOfRemoveTransactionResponseModel PublicTransactionsPerformTransactionRemoveMultiple(List<RemoveTransactionRequestModel> requestModels);
        PelmeviaResultOfListOfItemTransactionModel PublicTransactionsSearchTransactions(InventorySearch search);
    }
}
