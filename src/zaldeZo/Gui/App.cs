/*
 * Holds an app's title, icon URL and id, all set once by the constructor.
 */
namespace zaldeZo.Gui
{
    public class App
    {
        public string Title;
        public string IconUrl;
        public string Id;
        public App(string title, string iconUrl, string id)
        {
            this.Title = title;
            this.IconUrl = iconUrl;
            this.Id = id;
        }
    }
}
