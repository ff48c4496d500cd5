using System;
using System.Runtime.Serialization;

namespace TORNETOR.Client.Common.SerializerSurrogate
{
    public class NonSerializableSurrogateSelector : ISurrogateSelector
    {
        private ISurrogateSelector _nextSelector;

        /// <summary>Sets the next surrogate in a chain of surrogates.</summary>
        /// <param name="selector">The next surrogate in a chain of surrogates. </param>
        public void ChainSelector(ISurrogateSelector selector)
        {
            _nextSelector = selector;
        }

        /// <summary>Returns the next surrogate in the chain.</summary>
        /// <returns>The next <see cref="T:System.Runtime.Serialization.ISurrogateSelector"></see> in the surrogate chain; otherwise, null if this <see cref="T:System.Runtime.Serialization.ISurrogateSelector"></see> is the only surrogate or is the last surrogate in the chain.</returns>
        public ISurrogateSelector GetNextSelector()
        {
            return _nextSelector;
        }

        /// <summary>Finds the appropriate surrogate for the specified type.</summary>
        /// <returns>Returns <see cref="T:System.Runtime.Serialization.ISerializationSurrogate"></see>. The nearest <see cref="T:System.Runtime.Serialization.ISerializationSurrogate"></see> that handles the specified type in the current surrogate chain, if one exists; otherwise, null.</returns>
        /// <param name="selector">When this method returns, contains a <see cref="T:System.Runtime.Serialization.ISurrogateSelector"></see> that references the nearest surrogate that handles the requested type. This parameter can contain null if no other surrogate in the chain can handle the type, or if this <see cref="T:System.Runtime.Serialization.ISurrogateSelector"></see> is the last surrogate in the chain. This parameter is passed uninitialized.</param>
        /// <param name="context">The source and destination for this serialization. </param>
        /// <param name="type">The type on which to find a surrogate. </param>
        public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
        {
            selector = null;
            if (type.IsSerializable) return null;

            selector = this;
            return new NonSerializableSurrogate();
        }
    }
}
