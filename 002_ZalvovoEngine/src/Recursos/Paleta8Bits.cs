using System;
using System.IO;
using Microsoft.Xna.Framework.Graphics;

namespace Zalvovo.Engine.Recursos
{
	/// <summary>
	/// Classe responsável por carregar a paleta de 8 bits a partir de um arquivo binário.
	/// Esta paleta possui dois tipos, uma para ir virada à direita e outra para ir virada à esquerda.
	/// </summary>
	public class Paleta8Bits : IDisposable
	{
		/// <summary>
		/// Record type codes read by LerPaleta. The value 15 is both the array record code and the
		/// UInt32 element type.
		/// </summary>
		private const byte RegistroCabecalho = 0;
		private const byte RegistroArrayPrimitivo = 15;
		private const byte RegistroFimMensagem = 11;
		private const byte TipoPrimitivoUInt32 = 15;

		private Texture2D texturaViradaParaEsquerda;

		public Texture2D TexturaViradaParaDireita { get; private set; }

		public Texture2D TexturaViradaParaEsquerda
		{
			get
			{
				return texturaViradaParaEsquerda ?? TexturaViradaParaDireita;
			}
		}

		/// <summary>
		/// Construtor da classe.
		/// </summary>
		/// <param name="graphicsDevice">Device de vídeo</param>
		/// <param name="pathArquivo">Caminho completo do arquivo binário contendo a paleta.</param>
		public Paleta8Bits(GraphicsDevice graphicsDevice, string pathArquivo)
		{
			using (FileStream fileStream = File.OpenRead(pathArquivo))
			using (var leitor = new BinaryReader(fileStream))
			{
				// At most two palettes are read: the first faces right, the second left. Any data
				// after the second is ignored.
				while (fileStream.Position < fileStream.Length)
				{
					var paleta = LerPaleta(leitor);
					// One texel per colour, so each palette is expected to hold 256 entries.
					var texture = new Texture2D(graphicsDevice, 256, 1);
					texture.SetData(paleta);

					if (TexturaViradaParaDireita == null)
					{
						TexturaViradaParaDireita = texture;
					}
					else
					{
						texturaViradaParaEsquerda = texture;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Lê um array de cores serializado no formato binário do .NET, aceitando somente arrays de uint.
		/// </summary>
		private static uint[] LerPaleta(BinaryReader leitor)
		{
			uint[] paleta = null;

			while (true)
			{
				byte tipoRegistro = leitor.ReadByte();

				switch (tipoRegistro)
				{
					case RegistroCabecalho:
						leitor.ReadBytes(16);
						break;

					case RegistroArrayPrimitivo:
						// Skips the object id. Because of the || order, the element type byte is
						// read only when the length is non-negative.
						leitor.ReadInt32();
						int tamanho = leitor.ReadInt32();

						if (tamanho < 0 || leitor.ReadByte() != TipoPrimitivoUInt32)
						{
							throw new InvalidDataException("Formato de paleta não suportado.");
						}

						paleta = new uint[tamanho];
						for (int i = 0; i < tamanho; i++)
						{
							paleta[i] = leitor.ReadUInt32();
						}
						break;

					// If several array records come before the end record, the last one wins. A
					// file that ends early makes ReadByte throw.
					case RegistroFimMensagem:
						if (paleta == null)
						{
							throw new InvalidDataException("Formato de paleta não suportado.");
						}

						return paleta;

					default:
						throw new InvalidDataException("Formato de paleta não suportado.");
				}
			}
		}

		public void Dispose()
		{
			// Fields are set to null so that a second Dispose does nothing.
			if (TexturaViradaParaDireita != null)
			{
				TexturaViradaParaDireita.Dispose();
				TexturaViradaParaDireita = null;
			}

			if (texturaViradaParaEsquerda != null)
			{
				texturaViradaParaEsquerda.Dispose();
				texturaViradaParaEsquerda = null;
			}
		}
	}
}
