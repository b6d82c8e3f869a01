namespace SignLexicon.Models.Wrappers
{
    using System;
    using Prism.Mvvm;

    /// <summary>
    /// Represents a wrapper for a tag.
    /// </summary>
    /// <seealso cref="Prism.Mvvm.BindableBase" />
    /// <seealso cref="System.IEquatable{SignLexicon.Models.Wrappers.TagWrapper}" />
    public class TagWrapper : BindableBase, IEquatable<TagWrapper>
    {
        /// <summary>
        /// Backing field so that selection changes notify bindings through SetProperty.
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// Gets the tag.
        /// </summary>
        /// <value>
        /// The tag wrapped by the wrapper.
        /// </value>
        public string Tag { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagWrapper"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        public TagWrapper(string tag)
        {
            Tag = tag;
        }

        /// <inheritdoc />
        public bool Equals(TagWrapper other)
        {
            // Equality depends only on Tag; IsSelected is ignored, so two wrappers with the same
            // tag are equal whatever their selection.
            if (other is null)
            {
                return false;
            }

            // Comparison is ordinal and case-sensitive, and two null tags count as equal.
            if (Tag == other.Tag)
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as TagWrapper);

        /// <inheritdoc />
        public override int GetHashCode() => Tag?.GetHashCode() ?? 0;
    }
}
