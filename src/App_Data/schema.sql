CREATE TABLE Items (Id INTEGER PRIMARY KEY, Image1 TEXT, Image2 TEXT, Image3 TEXT, Price TEXT, Description TEXT, Category TEXT, Quantity TEXT);
CREATE TABLE Users (UserName TEXT PRIMARY KEY, Email TEXT, Password TEXT, Category TEXT, FirstName TEXT, LastName TEXT, Question TEXT, Answer TEXT, Picture TEXT);
CREATE TABLE Mails (Id INTEGER PRIMARY KEY, Name TEXT, Email TEXT, Subject TEXT, Message TEXT);
CREATE TABLE Posts (Email TEXT PRIMARY KEY, Image TEXT, Price TEXT, Description TEXT, Contact TEXT);

INSERT INTO Users VALUES ('Admin', 'admin@shop.example', 'admin123', 'Admin', 'Shop', 'Admin', 'Favourite colour?', 'blue', '');
INSERT INTO Items VALUES
 (1, '/Assets/images/1.png', '/Assets/images/2.png', '/Assets/images/3.png', '1200', 'Leather shoes', 'MenShoes', '10'),
 (2, '/Assets/images/4.png', '/Assets/images/5.png', '/Assets/images/6.png', '900', 'Running shoes', 'MenShoes', '15'),
 (3, '/Assets/images/7.png', '/Assets/images/8.png', '/Assets/images/9.png', '2500', 'Steel watch', 'MenWatches', '5'),
 (4, '/Assets/images/10.png', '/Assets/images/11.png', '/Assets/images/12.png', '1800', 'Sports watch', 'MenWatches', '8'),
 (5, '/Assets/images/13.png', '/Assets/images/14.png', '/Assets/images/15.png', '700', 'Cotton kurti', 'WomenClothing', '20'),
 (6, '/Assets/images/16.png', '/Assets/images/17.png', '/Assets/images/18.png', '1500', 'Silk saree', 'WomenClothing', '12');
