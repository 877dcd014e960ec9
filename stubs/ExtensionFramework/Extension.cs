// Stand-in for the host review program's extension framework: the export attribute, the extension
// base class the host activates, and the menu builder whose entries the host lists and runs.
using System;
using System.Collections.Generic;

namespace LightningReview.ExtensionFramework
{
    /// <summary>
    /// Marks the class the host loads as an extension.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ExtensionExportAttribute : Attribute
    {
        public ExtensionExportAttribute(string id, string title, string name, string description)
        {
            this.Id = id;
            this.Title = title;
            this.Name = name;
            this.Description = description;
        }

        public string Id { get; }

        public string Title { get; }

        public string Name { get; }

        public string Description { get; }
    }

    /// <summary>
    /// Base class of an extension: the host hands it the App, then activates it.
    /// </summary>
    public abstract class Extension
    {
        private readonly List<MenuEntry> m_Menus = new List<MenuEntry>();

        /// <summary>The host application, handed in by the host.</summary>
        public IApp App { get; set; }

        /// <summary>Menu entries registered so far, in registration order.</summary>
        public IReadOnlyList<MenuEntry> Menus => this.m_Menus;

        /// <summary>
        /// Called by the host once the App is handed in.
        /// </summary>
        public void Activate()
        {
            this.OnActivate();
        }

        protected abstract void OnActivate();

        protected MenuBuilder RegisterMenu()
        {
            return new MenuBuilder(this, this.m_Menus);
        }
    }

    /// <summary>
    /// One menu entry that the host shows and whose command it runs.
    /// </summary>
    public class MenuEntry
    {
        public string Location { get; set; }

        public string Parent { get; set; }

        public string Before { get; set; }

        public bool SeparatorAfter { get; set; }

        public ExtensionCommand Command { get; set; }
    }

    /// <summary>
    /// Collects a menu entry's placement and command; Build records it with the extension.
    /// </summary>
    public class MenuBuilder
    {
        private readonly Extension m_Extension;
        private readonly List<MenuEntry> m_Menus;
        private readonly MenuEntry m_Entry = new MenuEntry();
        private Func<ExtensionCommand> m_CreateCommand;

        internal MenuBuilder(Extension extension, List<MenuEntry> menus)
        {
            this.m_Extension = extension;
            this.m_Menus = menus;
        }

        public MenuBuilder Location(string location)
        {
            this.m_Entry.Location = location;
            return this;
        }

        public MenuBuilder Parent(string parent)
        {
            this.m_Entry.Parent = parent;
            return this;
        }

        public MenuBuilder Before(string before)
        {
            this.m_Entry.Before = before;
            return this;
        }

        public MenuBuilder Command<T>() where T : ExtensionCommand, new()
        {
            this.m_CreateCommand = () => new T();
            return this;
        }

        public MenuBuilder WithSeparatorAfter()
        {
            this.m_Entry.SeparatorAfter = true;
            return this;
        }

        public void Build()
        {
            var command = this.m_CreateCommand();
            command.App = this.m_Extension.App;
            command.Extension = this.m_Extension;
            this.m_Entry.Command = command;
            this.m_Menus.Add(this.m_Entry);
        }
    }
}
