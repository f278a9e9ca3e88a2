/*
 * A choice field whose options are a list of strings. Each option is written as a Choice child
 * element with a Value attribute after the base attributes, and the options are appended back on
 * load.
 */
using System;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using BaseTypesLib.Interfaces;

namespace BaseTypesLib.Model
{
    [DataContract(IsReference = true)]
    public class ObjectChoiceField : ChoiceField
    {
        public ObjectChoiceField( ) {
            this.choices = new ObservableCollection<string>( );
            // The handler only writes the new count to debug output and changes no state.
            this.choices.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler( choices_CollectionChanged );
        }

        void choices_CollectionChanged( object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e ) {
            Debug.WriteLine( this.Choices.Count );
        }

        [DataMember] private ObservableCollection<string> choices;
        /// <summary>
        /// The property has no setter, so callers edit this one collection in place.
        /// </summary>
        public ObservableCollection<string> Choices {
            get { return choices; }
        }

        protected override XElement GetXmlElement() {
            XElement elem = base.GetXmlElement();

            foreach( var choice in this.Choices ) {
                var choiceElem = new XElement( "Choice" );
                choiceElem.SetAttributeValue( "Value", choice );
                elem.Add( choiceElem );
            }

            return elem;
        }

        protected override void FromXmlElement( XElement elem ) {
            base.FromXmlElement( elem );

            var choiceElems = elem.Elements( "Choice" ).ToList( );
            foreach( var choiceElem in choiceElems ) {
                var valueAttr = choiceElem.Attributes( "Value" ).FirstOrDefault( );
                // Entries are appended without clearing, so loading into an instance that already
                // holds choices keeps the existing ones. A Choice element that lacks a Value
                // attribute is skipped.
                if( valueAttr != null )
                    this.Choices.Add( valueAttr.Value );
            }
        }
    }
}
