namespace OnlineShoping.Models
{
    public class Post
    {
        public string Email { get; set; }
        public string Image { get; set; }
        public string Price { get; set; }
        public string Description { get; set; }
        public string Contact { get; set; }
    }
}
