using System;
using Microsoft.Xna.Framework;

namespace Zalvovo.Engine.Video
{
	/// <summary>
	/// Classe responsável por definir o posicionamento da câmera de visão do jogo.
	/// É possível especificar a posição da câmera, zoom e inclusive definir uma área de pelco limite para evitar que a câmera enxergue demais.
	/// </summary>
	public class Camera : IServico
	{
		#region Campos globais de classe.

		private IGerenciadorVideo gerenciadorVideo;
		private float variacaoMaximaZoom;
		private Vector2 pontoOrigemEmRelacaoATela;

		#endregion

		#region Propriedades.

		/// <summary>
		/// Escala atual da câmera.
		/// </summary>
		public Vector2 EscalaAtual { get; private set; }

		/// <summary>
		/// Translação atual da câmera.
		/// </summary>
		public Vector2 TranslacaoAtual { get; private set; }

		/// <summary>
		/// Matriz de translação e escala da câmera em relação à resolução nativa.
		/// </summary>
		private Matrix matriz;

		/// <summary>
		/// Matriz de translação e escala da câmera em relação à resolução nativa.
		/// </summary>
		public Matrix Matriz
		{
			get { return matriz; }
			private set
			{
				matriz = value;
				// Every assignment raises AlterouMatriz, even with an unchanged matrix.
				OnAlterouMatriz();
			}
		}

		/// <summary>
		/// Destino notificado quando a matriz de vídeo da câmera foi alterada.
		/// </summary>
		public event EventHandler AlterouMatriz;

		/// <summary>
		/// Campo zoomMinimo.
		/// </summary>
		private float zoomMinimo;

		/// <summary>
		/// Campo zoomMinimo.
		/// </summary>
		public float ZoomMinimo
		{
			get { return zoomMinimo; }
			private set
			{
				zoomMinimo = value;
				// MatrizPorParallax divides by this, so it only has meaning while ZoomMinimo
				// differs from 1.
				variacaoMaximaZoom = 1f - ZoomMinimo;
			}
		}

		/// <summary>
		/// Campo restringirAreaPalco.
		/// </summary>
		private bool restringirAreaPalco;

		/// <summary>
		/// Campo restringirAreaPalco.
		/// </summary>
		public bool RestringirAreaPalco
		{
			get { return restringirAreaPalco; }
			set
			{
				if (restringirAreaPalco == value)
				{
					return;
				}

				restringirAreaPalco = value;
				// Turning the restriction on clamps zoom and position right away.
				AtualizarMatriz();
				OnAlterouRestringirAreaPalco();
			}
		}

		/// <summary>
		/// Destino notificado quando a opção de restringir a área do palco foi alterada.
		/// </summary>
		public event EventHandler AlterouRestringirAreaPalco;

		/// <summary>
		/// Campo areaPalco.
		/// </summary>
		private Rectangle areaPalco;

		/// <summary>
		/// Campo areaPalco.
		/// </summary>
		public Rectangle AreaPalco
		{
			get { return areaPalco; }
			set
			{
				areaPalco = value;

				// ZoomMinimo is the smallest zoom where native size / zoom fits inside the stage
				// on both axes. Native 320x240 on a 640x240 stage gives 0.5 and 1, so 1.
				// gerenciadorVideo must already be set.
				float escalaX = (float)gerenciadorVideo.LarguraResolucaoNativa / areaPalco.Width;
				float escalaY = (float)gerenciadorVideo.AlturaResolucaoNativa / areaPalco.Height;

				ZoomMinimo = Math.Max(escalaX, escalaY);
				AtualizarMatriz();
			}
		}

		/// <summary>
		/// Campo posicao.
		/// </summary>
		private Vector2 posicao;

		/// <summary>
		/// Campo posicao.
		/// </summary>
		public Vector2 Posicao
		{
			get { return posicao; }
			set
			{
				posicao = value;
				AtualizarMatriz();
			}
		}

		/// <summary>
		/// Campo zoom.
		/// </summary>
		private float zoom;

		/// <summary>
		/// Campo zoom.
		/// </summary>
		public float Zoom
		{
			get { return zoom; }
			set
			{
				zoom = value;
				AtualizarMatriz();
			}
		}

		#endregion

		#region Construtor.

		/// <summary>
		/// Construtor
		/// </summary>
		public Camera()
		{
		}

		/// <summary>
		/// Construtor
		/// </summary>
		public Camera(IGerenciadorVideo gerenciadorVideo)
		{
			Initialize(gerenciadorVideo);
		}

		public void Initialize()
		{
			// Looks up the concrete GerenciadorVideoJogo type, so it must be registered under that
			// type.
			Initialize(Servicos.Get<GerenciadorVideoJogo>());
		}

		private void Initialize(IGerenciadorVideo gerenciadorVideo)
		{
			this.gerenciadorVideo = gerenciadorVideo;
			gerenciadorVideo.AlterouViewPort += GerenciadorVideoAlterouViewPort;

			PosicionarPontoOrigemNoCentroDaTela();
		}

		#endregion

		public void Configurar(int largura, int altura, bool restringirAreaPalco, float zoom, Vector2 posicao)
		{
			AreaPalco = new Rectangle(0, 0, largura, altura);
			// The fields are set directly so only the Posicao setter rebuilds with all values in
			// place, and AlterouRestringirAreaPalco is not raised. AreaPalco goes first, so
			// ZoomMinimo is ready for that clamp.
			this.restringirAreaPalco = restringirAreaPalco;
			this.zoom = zoom;
			Posicao = posicao;
		}

		public System.Drawing.RectangleF AreaAtualExibida()
		{
			var realArea = new System.Drawing.RectangleF()
			{
				Width = gerenciadorVideo.LarguraResolucaoNativa / Zoom,
				Height = gerenciadorVideo.AlturaResolucaoNativa / Zoom
			};
			
			// The area is centered on Posicao with pixel-center rounding: width 320 gives X =
			// Posicao.X - 159.5.
			realArea.X = Posicao.X - (realArea.Width - 1) / 2;
			realArea.Y = Posicao.Y - (realArea.Height - 1) / 2;

			return realArea;
		}

		public Matrix MatrizPorParallax(float fatorTranslacao, float fatorEscala, bool compensarBordasViewPort = false)
		{
			// This pair returns Matriz itself instead of the formula below.
			if (fatorTranslacao == 1 && fatorEscala == 0.5f)
			{
				return Matriz;
			}

			// inverteZoom is 0 at zoom 1 and 1 at ZoomMinimo. With ZoomMinimo 0.5, zoom 0.75 and
			// fatorEscala 0.5, the layer scale is 1 - 0.5 * 0.5 = 0.75, and fatorEscala 0 keeps
			// the layer at 1.
			float inverteZoom = (1f - Zoom) / variacaoMaximaZoom;
			float fatorZoomApto = 1f - (fatorEscala * inverteZoom);

			float ajusteX = 0, ajusteY = 0;
			if (compensarBordasViewPort)
			{
				//Desloca o plano de fundo em relação aos personagens exatamente na mesma posição das preenchidas pelo letter box.
				float deltaParallax = 1f - fatorTranslacao;

				// The term in parentheses is one letterbox bar, e.g. (1000 - 320 * 3) / 2 = 20,
				// scaled by how much less the layer moves: fatorTranslacao 0.5 gives 10.
				ajusteX = deltaParallax * ((gerenciadorVideo.GraphicsDevice.Viewport.Width - gerenciadorVideo.LarguraResolucaoNativa * gerenciadorVideo.EscalaAtual.X) / 2);
				ajusteY = deltaParallax * ((gerenciadorVideo.GraphicsDevice.Viewport.Height - gerenciadorVideo.AlturaResolucaoNativa * gerenciadorVideo.EscalaAtual.Y) / 2);
			}

			return Microsoft.Xna.Framework.Matrix.CreateScale(fatorZoomApto * gerenciadorVideo.EscalaAtual.X, fatorZoomApto * gerenciadorVideo.EscalaAtual.Y, 1)
					* Matrix.CreateTranslation(TranslacaoAtual.X * fatorTranslacao + ajusteX,
												TranslacaoAtual.Y * fatorTranslacao + ajusteY, 0);
		}

		/// <summary>
		/// Atualiza a matriz da câmera.
		/// </summary>
		private void AtualizarMatriz()
		{
			// The clamps overwrite the zoom and posicao fields, so Zoom and Posicao can read back
			// other values than were set. Zoom comes first because the visible area depends on it.
			if (RestringirAreaPalco)
			{
				RestringirZoomAoPalco();
				RestringirPosicaoAoPalco();
			}

			AtualizarEscalaAtual();
			AtualizarTranslacaoAtual();

			// Scale then translate: a world point p goes to p * EscalaAtual + TranslacaoAtual on
			// screen.
			Matriz = Matrix.CreateScale(EscalaAtual.X, EscalaAtual.Y, 1) *
					 Matrix.CreateTranslation(TranslacaoAtual.X, TranslacaoAtual.Y, 0);
		}

		/// <summary>
		/// Restringe o zoom atual da câmera para que a câmera não enxergue fora da área do palco.
		/// </summary>
		private void RestringirZoomAoPalco()
		{
			// This only ever raises the zoom.
			zoom = Math.Max(Zoom, ZoomMinimo);
		}

		/// <summary>
		/// Restringe a posição atual da câmera para que a câmera não enxergue fora da área do palco.
		/// </summary>
		private void RestringirPosicaoAoPalco()
		{
			System.Drawing.RectangleF areaAtual = AreaAtualExibida();

			// The left edge is checked against 0 and the right against AreaPalco.Right; the
			// position is moved so the visible span just touches that edge.
			if (areaAtual.X < 0)
			{
				posicao.X = (areaAtual.Width - 1) / 2;
			}
			else if (areaAtual.Right > AreaPalco.Right)
			{
				posicao.X = AreaPalco.Right - 1 - (areaAtual.Width - 1) / 2;
			}

			if (areaAtual.Y < 0)
			{
				posicao.Y = (areaAtual.Height - 1) / 2;
			}
			else if (areaAtual.Bottom > AreaPalco.Bottom)
			{
				posicao.Y = AreaPalco.Bottom - 1 - (areaAtual.Height - 1) / 2;
			}
		}

		/// <summary>
		/// Atualiza as escalas atuais, as quais são utilizadas na montagem da matriz.
		/// </summary>
		private void AtualizarEscalaAtual()
		{
			EscalaAtual = new Vector2(gerenciadorVideo.EscalaAtual.X * Zoom, gerenciadorVideo.EscalaAtual.Y * Zoom);
		}

		/// <summary>
		/// Atualiza as translações atuais, as quais são utilizadas na montagem da matriz.
		/// </summary>
		private void AtualizarTranslacaoAtual()
		{
			// Chosen so that Posicao lands exactly on pontoOrigemEmRelacaoATela.
			TranslacaoAtual = new Vector2(pontoOrigemEmRelacaoATela.X - (Posicao.X * EscalaAtual.X),
											(pontoOrigemEmRelacaoATela.Y - (Posicao.Y * EscalaAtual.Y)));
		}

		/// <summary>
		/// Evento disparado quando a viewport do gerenciador de vídeo foi alterado.
		/// </summary>
		private void GerenciadorVideoAlterouViewPort(object sender, EventArgs e)
		{
			PosicionarPontoOrigemNoCentroDaTela();
			AtualizarMatriz();
		}

		/// <summary>
		/// Metoda que posiciona a origem da câmera no centro da viewport do GraphicsDevice.
		/// </summary>
		private void PosicionarPontoOrigemNoCentroDaTela()
		{
			// Centered like AreaAtualExibida: a width of 1280 gives 639.5.
			pontoOrigemEmRelacaoATela = new Vector2((gerenciadorVideo.GraphicsDevice.Viewport.TitleSafeArea.Width - 1) / 2f,
													(gerenciadorVideo.GraphicsDevice.Viewport.TitleSafeArea.Height - 1) / 2f);
		}

		#region EventHandlers.

		#region AlterouMatriz.

		/// <summary>
		/// Método disparador do evento AlterouMatriz.
		/// </summary>
		private void OnAlterouMatriz()
		{
			if (AlterouMatriz != null)
			{
				// Handlers receive null instead of an EventArgs instance.
				AlterouMatriz(this, null);
			}
		}

		#endregion

		#region AlterouRestringirAreaPalco.

		/// <summary>
		/// Método disparador do evento AlterouRestringirAreaPalco.
		/// </summary>
		private void OnAlterouRestringirAreaPalco()
		{
			if (AlterouRestringirAreaPalco != null)
			{
				AlterouRestringirAreaPalco(this, null);
			}
		}

		#endregion

		#endregion

		public void UnloadContent()
		{
		}
	}
}
