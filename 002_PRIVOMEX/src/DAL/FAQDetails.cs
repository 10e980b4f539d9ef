namespace PRIVOMEX.DAL
{
    /// <summary>
    /// Question record; an empty Answer means the question is not answered yet.
    /// </summary>
    public class FAQDetails
    {
        public int Id { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
    }
}
