-- the orders not shipped yet
SELECT OrderID AS OrderId, OrderDate AS OrderDate, ShipTo AS RecipientFullName, Company AS RecipientCompany,
       Address1 AS RecipientAddress1, City AS RecipientCity, State AS RecipientState, Zip AS RecipientZip,
       Country AS RecipientCountry, Email AS RecipientEmail, WeightOz AS Weight, Service AS MailClass, Package AS Mailpiece,
       SKU AS OrderItemSKU, Item AS OrderItemName, Qty AS OrderItemQuantity, Price AS OrderItemUnitPrice
FROM [Orders]
WHERE OrderID NOT IN (SELECT OrderID FROM [Shipments])
