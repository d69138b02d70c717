/*
 * Form model for the page meta tag settings: keywords, description, author, viewport, application
 * name, generator, robots, and a field named MetaAdds. Each property binds from the snake_case
 * form field given in its BindProperty attribute, not from the property name, and its Display name
 * supplies the label.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;


namespace belmerel.Models
{
    /// <summary>
    /// No validation attributes are present, so every field accepts any text. Every property starts
    /// as null and stays null when its field is absent from the post.
    /// </summary>
    public class MetaForm
    {
        /// <summary>
        /// Meta Keywords.
        /// </summary>
        [Display(Name = "Meta Keywords")]
        [BindProperty(Name = "meta_keywords")]
        public String MetaKeyword { get; set; } = null;

        /// <summary>
        /// Meta Description.
        /// </summary>
        [Display(Name = "Meta Description")]
        [BindProperty(Name = "meta_description")]
        public String MetaDescription { get; set; } = null;

        /// <summary>
        /// Meta Author.
        /// </summary>
        [Display(Name = "Meta Author")]
        [BindProperty(Name = "meta_author")]
        public String MetaAuthor { get; set; } = null;

        /// <summary>
        /// Meta Viewport.
        /// </summary>
        [Display(Name = "Meta Viewport")]
        [BindProperty(Name = "meta_viewport")]
        public String MetaViewport { get; set; } = null;

        /// <summary>
        /// Meta Application Name.
        /// </summary>
        [Display(Name = "Meta Application Name")]
        [BindProperty(Name = "meta_application_name")]
        public String MetaApplicationName { get; set; } = null;

        /// <summary>
        /// Meta Generator.
        /// </summary>
        [Display(Name = "Meta Generator")]
        [BindProperty(Name = "meta_generator")]
        public String MetaGenerator { get; set; } = null;

        /// <summary>
        /// Meta Robots.
        /// </summary>
        [Display(Name = "Meta Robots")]
        [BindProperty(Name = "meta_robots")]
        public String MetaRobots { get; set; } = null;

        /// <summary>
        /// Meta Adds.
        /// </summary>
        [Display(Name = "Meta Adds")]
        [BindProperty(Name = "meta_adds")]
        public String MetaAdds { get; set; } = null;
    }
}
