INSERT INTO [Shipments] (OrderID, TrackingNumber, Postage, ShipDate)
VALUES ('{OrderId}', '{TrackingNumber}', {PostageAmount}, '{MailDate}')
