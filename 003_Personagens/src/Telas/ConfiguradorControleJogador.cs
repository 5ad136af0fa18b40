/*
 * On-screen rebinding of one player's five controls. The left panel is player one, toggled with
 * F1; the right panel is player two, toggled with F2. Update flips a blink flag every 15 frames.
 * While editing, it takes the first newly pressed input from any 360 pad, then any generic pad,
 * then the keyboard, and fills the up, left, down, right and traf slots in that order. After the
 * fifth slot it writes all five into the player's ControleJogador, saves both players to XML and
 * leaves editing. Draw shows either the saved bindings or the partial ones, plus a blinking
 * highlight on the next slot and a prompt.
 */
namespace Zalvovo.TrafMinimal.Telas
{
    using System;
    using Ecs;
    using Engine;
    using Engine.ManuseioEntrada.Controles;
    using Engine.ManuseioEntrada.Dispositivos;
    using Engine.ManuseioEntrada.GamePadsGenericos;
    using Engine.Recursos;
    using Engine.Video;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    public class ConfiguradorControleJogador
    {
        private readonly SpriteBatch spriteBatch;
        private readonly Renderizador2D renderizador2D;
        private readonly GerenciadorVideoJogo gerenciadorVideoJogo;
        private readonly GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;
        private readonly DispositivoTeclado dispositivoTeclado;
        private readonly SpriteFont fonteEntradas;
        private readonly SpriteFont fonteConfigurarControle;

        /// <summary>
        /// Backing field. Changes go through Editando so that partial slots are cleared.
        /// </summary>
        private bool editando;
        /// <summary>
        /// Chooses the player index, the configure key, the slot positions and the prompt X.
        /// </summary>
        private readonly bool esquerda;

        private readonly ControleJogador controleJogador;
        private readonly Keys teclaParaConfigurar;

        /// <summary>
        /// Partial bindings for the current edit session. A null slot has not been captured yet,
        /// and the first null slot in this order is the next one filled and highlighted.
        /// </summary>
        private Entrada entradaCima;
        private Entrada entradaEsquerda;
        private Entrada entradaBaixo;
        private Entrada entradaDireita;
        private Entrada entradaTraf;

        /// <summary>
        /// Toggled every 15 frames. When set, it hides the highlight and, while editing, the
        /// prompt.
        /// </summary>
        private bool piscando;

        public bool Editando
        {
            get { return editando; }
            // The slots are cleared both on entering and on leaving edit mode. Cancelling
            // therefore discards partial bindings, and a new session always starts from the up
            // slot.
            set
            {
                editando = value;

                ResetarEntradas();
            }
        }

        /// <summary>
        /// This only gates entering edit mode. A session already running keeps capturing and can
        /// still be cancelled if it becomes false, although the prompt is then not drawn.
        /// </summary>
        public bool PodeEditar { get; set; }

        /// <summary>
        /// Screen centres for each slot, left and right panel. The "Esquerda" slot is later bound
        /// to Comando.Tras and "Direita" to Comando.Frente.
        /// </summary>
        private readonly Vector2 posicaoEsquerdaEntradaCima = new Vector2(158, 223);
        private readonly Vector2 posicaoDireitaEntradaCima = new Vector2(426, 223);
        private readonly Vector2 posicaoEsquerdaEntradaEsquerda = new Vector2(124, 257);
        private readonly Vector2 posicaoDireitaEntradaEsquerda = new Vector2(392, 257);
        private readonly Vector2 posicaoEsquerdaEntradaBaixo = new Vector2(158, 257);
        private readonly Vector2 posicaoDireitaEntradaBaixo = new Vector2(426, 257);
        private readonly Vector2 posicaoEsquerdaEntradaDireita = new Vector2(192, 257);
        private readonly Vector2 posicaoDireitaEntradaDireita = new Vector2(459, 257);
        private readonly Vector2 posicaoEsquerdaEntradaTraf = new Vector2(259, 259);
        private readonly Vector2 posicaoDireitaEntradaTraf = new Vector2(525, 259);

        public ConfiguradorControleJogador(bool esquerda)
        {
            this.esquerda = esquerda;
            teclaParaConfigurar = esquerda ? Keys.F1 : Keys.F2;

            spriteBatch = Servicos.Get<SpriteBatch>();
            renderizador2D = Servicos.Get<Renderizador2D>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            gerenciadorDispositivosEntrada = SystemsManager.Get<GerenciadorDispositivosEntrada>();
            dispositivoTeclado = gerenciadorDispositivosEntrada.DispositivoTeclado;

            var gerenciadorRecursos = Servicos.Get<GerenciadorRecursos>();
            fonteEntradas = gerenciadorRecursos.Load<SpriteFont>(@"Conteudo\Fontes\Entradas");
            fonteConfigurarControle = gerenciadorRecursos.Load<SpriteFont>(@"Conteudo\Fontes\ConfigurarControle");

            var containerDepositos = Servicos.Get<ContainerDepositos>();
            containerDepositos.SpriteSheets("Interface");

            // The left panel edits IndiceJogador.Um and the right panel edits IndiceJogador.Dois.
            // The ControleJogador reference is kept and changed in place when a session completes.
            var indiceJogador = esquerda ? IndiceJogador.Um : IndiceJogador.Dois;
            controleJogador = SystemsManager.Get<GerenciadorJogadores>().PorIndice(indiceJogador).GerenciadorControleJogador.ControleJogador;
        }

        public void Update(long frameJogo)
        {
            // A flip every 15 frames gives a 30-frame blink cycle.
            if (frameJogo % 15 == 0)
            {
                piscando = !piscando;
            }

            if (Editando)
            {
                // Capture runs before the cancel check. F1 and F2 are excluded from capture, so
                // pressing the configure key cancels and is never bound.
                ConfigurarProximaEntrada();

                if (dispositivoTeclado.EntradaFoiPressionadaAgora(teclaParaConfigurar))
                {
                    Editando = false;
                }
            }
            else if (PodeEditar)
            {
                // The else-if means the press that cancels cannot reopen editing in the same
                // frame.
                if (dispositivoTeclado.EntradaFoiPressionadaAgora(teclaParaConfigurar))
                {
                    Editando = true;
                }
            }
        }

        private void ResetarEntradas()
        {
            entradaCima = null;
            entradaEsquerda = null;
            entradaBaixo = null;
            entradaDireita = null;
            entradaTraf = null;
        }

        /// <summary>
        /// Captures at most one input per frame and returns at the first match. Priority goes to
        /// 360 pads in Buttons order, then generic pads, then keys. Every connected device is
        /// scanned, not only one belonging to this player.
        /// </summary>
        private void ConfigurarProximaEntrada()
        {
            var botoes360 = Enum.GetValues(typeof (Buttons));
            foreach (DispositivoControle360 dispositivoControle360 in gerenciadorDispositivosEntrada.DispositivosControle360)
            {
                foreach (Buttons botao in botoes360)
                {
                    if (dispositivoControle360.EntradaFoiPressionadaAgora(botao))
                    {
                        AtribuirNovaEntrada(botao, dispositivoControle360);
                        return;
                    }
                }
            }

            var botoesGenericos = Enum.GetValues(typeof (BotoesGenericos));
            foreach (DispositivoControleGenerico dispositivoControleGenerico in gerenciadorDispositivosEntrada.DispositivosControleGenerico)
            {
                foreach (BotoesGenericos botao in botoesGenericos)
                {
                    // Nulo is skipped, so it can never be bound.
                    if (botao == BotoesGenericos.Nulo) continue;

                    if (dispositivoControleGenerico.EntradaFoiPressionadaAgora(botao))
                    {
                        AtribuirNovaEntrada(botao, dispositivoControleGenerico);
                        return;
                    }
                }
            }

            var teclas = Enum.GetValues(typeof (Keys));
            foreach (Keys tecla in teclas)
            {
                // Escape, Space, Enter, F1 and F2 are skipped here, so none of them can become a
                // binding.
                if (tecla == Keys.Escape)
                {
                    continue;
                }

                if (tecla == Keys.Space)
                {
                    continue;
                }

                if (tecla == Keys.Enter)
                {
                    continue;
                }

                if (tecla == Keys.F1)
                {
                    continue;
                }

                if (tecla == Keys.F2)
                {
                    continue;
                }

                if (dispositivoTeclado.EntradaFoiPressionadaAgora(tecla))
                {
                    AtribuirNovaEntrada(tecla, dispositivoTeclado);
                    return;
                }
            }
        }

        /// <summary>
        /// Puts the new input into the first empty slot. Nothing reaches the player's control until
        /// the fifth input arrives. Pressing W, A, S, D, J fills up, left, down, right and traf,
        /// and J triggers the write and the save.
        /// </summary>
        private void AtribuirNovaEntrada(Enum entrada, IDispositivoEntrada dispositivoEntrada)
        {
            var novaEntrada = NovaEntrada(entrada, dispositivoEntrada);

            if (entradaCima == null)
            {
                entradaCima = novaEntrada;
            }
            else if (entradaEsquerda == null)
            {
                entradaEsquerda = novaEntrada;
            }
            else if (entradaBaixo == null)
            {
                entradaBaixo = novaEntrada;
            }
            else if (entradaDireita == null)
            {
                entradaDireita = novaEntrada;
            }
            else if (entradaTraf == null)
            {
                entradaTraf = novaEntrada;

                // The mapping is the same for both panels: left slot to Tras, right slot to
                // Frente.
                controleJogador.EntradasPorComando[Comando.Cima] = entradaCima;
                controleJogador.EntradasPorComando[Comando.Tras] = entradaEsquerda;
                controleJogador.EntradasPorComando[Comando.Baixo] = entradaBaixo;
                controleJogador.EntradasPorComando[Comando.Frente] = entradaDireita;
                controleJogador.EntradasPorComando[Comando.Traf] = entradaTraf;

                var gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();
                // Both players are saved, not only the one being edited, using PlayerIndex.One and
                // PlayerIndex.Two.
                ProcessadorXmlControleJogador.Salvar(Diretorio.XmlConfiguracoes, PlayerIndex.One, gerenciadorJogadores.JogadorUm.GerenciadorControleJogador.ControleJogador);
                ProcessadorXmlControleJogador.Salvar(Diretorio.XmlConfiguracoes, PlayerIndex.Two, gerenciadorJogadores.JogadorDois.GerenciadorControleJogador.ControleJogador);

                // The slots are already copied into controleJogador, so clearing them through
                // Editando keeps the new bindings.
                Editando = false;
            }
        }

        /// <summary>
        /// Builds the entry type that matches the pairing of enum and device. Any mismatched pair
        /// returns null.
        /// </summary>
        private Entrada NovaEntrada(Enum enumEntrada, IDispositivoEntrada dispositivoEntrada)
        {
            if (enumEntrada is Buttons && dispositivoEntrada is DispositivoControle360)
            {
                return new EntradaControle360((Buttons)enumEntrada, (DispositivoControle360)dispositivoEntrada);
            }

            if (enumEntrada is BotoesGenericos && dispositivoEntrada is DispositivoControleGenerico)
            {
                return new EntradaControleGenerico((BotoesGenericos)enumEntrada, (DispositivoControleGenerico)dispositivoEntrada);
            }

            if (enumEntrada is Keys && dispositivoEntrada is DispositivoTeclado)
            {
                return new EntradaTeclado((Keys)enumEntrada, (DispositivoTeclado)dispositivoEntrada);
            }

            return null;
        }

        public void Draw(long frameJogo)
        {
            DesenharQuadradoEdicao();

            DesenharEntrada(Comando.Cima);
            DesenharEntrada(Comando.Tras);
            DesenharEntrada(Comando.Baixo);
            DesenharEntrada(Comando.Frente);
            DesenharEntrada(Comando.Traf);

            if (PodeEditar)
            {
                // Keys.ToString gives text such as "F1 para configurar", or "F1 para cancelar"
                // while editing.
                var texto = teclaParaConfigurar + (Editando ? " para cancelar" : " para configurar");

                // While editing, the prompt blinks together with the highlight. Outside editing it
                // stays steady.
                if (Editando && piscando)
                {
                    return;
                }

                // Using half the measured size as origin centres the text at x 191 or 459, y 300.
                spriteBatch.DrawString(fonteConfigurarControle, texto, new Vector2(esquerda ? 191 : 459, 300), Color.Black, 0, fonteConfigurarControle.MeasureString(texto) / 2, 1, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Draws a semi-transparent blue 22×22 square around the next empty slot. It appears only
        /// while editing and on the non-blink phase.
        /// </summary>
        private void DesenharQuadradoEdicao()
        {
            if (!Editando || piscando)
            {
                return;
            }

            var origem = Vector2.Zero;

            if (entradaCima == null)
            {
                origem = esquerda ? posicaoEsquerdaEntradaCima : posicaoDireitaEntradaCima;
            }
            else if (entradaEsquerda == null)
            {
                origem = esquerda ? posicaoEsquerdaEntradaEsquerda : posicaoDireitaEntradaEsquerda;
            }
            else if (entradaBaixo == null)
            {
                origem = esquerda ? posicaoEsquerdaEntradaBaixo : posicaoDireitaEntradaBaixo;
            }
            else if (entradaDireita == null)
            {
                origem = esquerda ? posicaoEsquerdaEntradaDireita : posicaoDireitaEntradaDireita;
            }
            else if (entradaTraf == null)
            {
                origem = esquerda ? posicaoEsquerdaEntradaTraf : posicaoDireitaEntradaTraf;
            }

            // The -10 offset with a 22-pixel side roughly centres the square on the slot position.
            renderizador2D.DesenharRetangulo(new Rectangle((int)origem.X - 10, (int)origem.Y - 10, 22, 22), new Color(0, 0, 255, 100), true);
        }

        /// <summary>
        /// Looks up the slot position for the command. While editing it shows the partial binding,
        /// blank if not captured yet; otherwise it shows the saved binding's enum name.
        /// </summary>
        private void DesenharEntrada(Comando comando)
        {
            var origem = Vector2.Zero;

            switch (comando)
            {
                case Comando.Cima:
                {
                    origem = esquerda ? posicaoEsquerdaEntradaCima : posicaoDireitaEntradaCima;
                    break;
                }

                case Comando.Tras:
                {
                    origem = esquerda ? posicaoEsquerdaEntradaEsquerda : posicaoDireitaEntradaEsquerda;
                    break;
                }

                case Comando.Baixo:
                {
                    origem = esquerda ? posicaoEsquerdaEntradaBaixo : posicaoDireitaEntradaBaixo;
                    break;
                }

                case Comando.Frente:
                {
                    origem = esquerda ? posicaoEsquerdaEntradaDireita : posicaoDireitaEntradaDireita;
                    break;
                }

                case Comando.Traf:
                {
                    origem = esquerda ? posicaoEsquerdaEntradaTraf : posicaoDireitaEntradaTraf;
                    break;
                }
            }

            var texto = string.Empty;

            if (Editando)
            {
                switch (comando)
                {
                    case Comando.Cima:
                    {
                        texto = entradaCima != null ? entradaCima.EnumEntrada.ToString() : string.Empty;
                        break;
                    }

                    case Comando.Tras:
                    {
                        texto = entradaEsquerda != null ? entradaEsquerda.EnumEntrada.ToString() : string.Empty;
                        break;
                    }

                    case Comando.Baixo:
                    {
                        texto = entradaBaixo != null ? entradaBaixo.EnumEntrada.ToString() : string.Empty;
                        break;
                    }

                    case Comando.Frente:
                    {
                        texto = entradaDireita != null ? entradaDireita.EnumEntrada.ToString() : string.Empty;
                        break;
                    }

                    case Comando.Traf:
                    {
                        texto = entradaTraf != null ? entradaTraf.EnumEntrada.ToString() : string.Empty;
                        break;
                    }
                }
            }
            else
            {
                // Outside editing, this reads every command's binding directly, so each of the
                // five commands needs an entry with EnumEntrada.
                texto = controleJogador.EntradasPorComando[comando].EnumEntrada.ToString();
            }

            DesenharTextoEntrada(origem, texto);
        }

        /// <summary>
        /// Centres the text on the position and shrinks it to fit 22 pixels. A 44-pixel-wide name
        /// draws at scale 0.5; narrower text keeps scale 1.
        /// </summary>
        private void DesenharTextoEntrada(Vector2 posicao, string texto)
        {
            var tamanho = fonteEntradas.MeasureString(texto);
            var origem = new Vector2(tamanho.X/2, tamanho.Y/2);

            var escala = 1f;

            if (tamanho.X > 22)
            {
                escala *= (22f / tamanho.X);
            }

            spriteBatch.DrawString(fonteEntradas, texto, posicao, Color.Black, 0, origem, escala, SpriteEffects.None, 0);
        }
    }
}
