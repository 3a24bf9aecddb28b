namespace YouBook
{
    public class Chapter
    {
        public string name { get; set; }

        public string cmd { get; set; }

        public string url { get; set; }

        public int offset { get; set; }

        public long down { get; set; }

        public long read { get; set; }

        public int sNo { get; set; }

        public Chapter()
        {
        }
    }
}
