/*
 * Lourenco's special off the right wall. Entry locks controls and faces left. Nothing runs until
 * FrameImpulso, when a jump with gravity is applied along with a wall-jump effect and a sound.
 * Controls come back at FrameControlavel, and after that a held horizontal direction adds speed
 * every frame. On landing the character is pinned to the floor, physics is cleared, and the next
 * state is chosen from the PersonagemLourenco counter VezesQueFezBotaoSoltoNoEspecial.
 */
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoEspecial2EmPeParedeDaDireita : EstadoPersonagem
    {
        private float Gravidade { get { return Constantes.Lourenco.Float("Especial2EmPeParedeDaDireita.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeParedeDaDireita.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.Lourenco.Float("Especial2EmPeParedeDaDireita.ImpulsoVertical"); } }

        private int FrameImpulso { get { return Constantes.Lourenco.Int("Especial2EmPeParedeDaDireita.FrameImpulso"); } }
        private int FrameControlavel { get { return Constantes.Lourenco.Int("Especial2EmPeParedeDaDireita.FrameControlavel"); } }

        private float AcrescimoVelocidadeHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeParedeDaDireita.AcrescimoVelocidadeHorizontal"); } }


        public EstadoEspecial2EmPeParedeDaDireita(Personagem personagem) : base("Especial2EmPeParedeDaDireita", "Especial02Canto", personagem) { Especial = true; }


        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("045", 2),
                new FalaEstado("046", 2),
            };
        }

        /// <summary>
        /// Only Especial2EmPe variants are listed as follow-ups.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial2EmPeBaixo",  "Especial2EmPeCima", "Especial2EmPeFrente", "Especial2EmPeTras", "Especial2EmPeSolto"
            };
        }

        /// <summary>
        /// ViradoParaDireita is forced to false here rather than computed from the opponent's
        /// position.
        /// </summary>
        protected override void OnInicializar()
        {
            // O personagem não é controlável
            personagem.EstaControlavel = false;


            // O personagem deve olhar para o adversário
            personagem.ViradoParaDireita = false;
        }

        public override void Update(int frameAtual)
        {
            // Before FrameImpulso the method returns early, so physics is not advanced and nothing
            // else runs.
            if (frameAtual < FrameImpulso)
                return;


            // Impulso
            if (frameAtual == FrameImpulso)
            {
                // The jump is applied before AtualizarFisica in the same frame, so it moves the
                // character on the impulse frame itself.
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);

                // Efeito visual e sonoro
                telaLuta.InserirSpark(new PuloParede(personagem.Posicao, false), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }


            // Liberar o personagem
            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;


            // Ajustar velocidade
            if (frameAtual > FrameControlavel)
                AjustarVelocidadeHorizontal();


            // Atualiza o personagem
            personagem.AtualizarFisica();


            // Pousou?
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                // Deixa o personagem fixo no chão
                personagem.EstaNoChao = true;
                // Clearing physics and snapping Y to AlturaChao makes the next state start exactly
                // on the floor rather than below it.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);

                // Decide o próximo estado
                PersonagemLourenco personagemLourenco = (PersonagemLourenco)personagem;
                // A count above zero picks "PousandoTrafCimaEmPe"; zero or less picks
                // "Especial2EmPePousando". The cast needs the personagem to be a
                // PersonagemLourenco and throws InvalidCastException otherwise.
                personagem.ControladorEstados.TrocarEstado((personagemLourenco.VezesQueFezBotaoSoltoNoEspecial > 0 ? "PousandoTrafCimaEmPe" : "Especial2EmPePousando"), 1);

                // Inicializa o efeito
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

                // Som
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }

        /// <summary>
        /// Speed is added once per frame while a direction is held, and nothing here caps it.
        /// Holding right for 10 frames with an increment of 0.5 adds 5 to X speed. The strict &gt;
        /// test means the first boost comes one frame after FrameControlavel.
        /// </summary>
        private void AjustarVelocidadeHorizontal()
        {
            // Verifica se alguma direção está sendo segurada
            EstadoPersonagem.DirecaoSegurada direcao = GetDirecaoHorizontalSegurada();
            // With no direction held, velocity is left unchanged.
            if (direcao == EstadoPersonagem.DirecaoSegurada.Nenhuma)
                return;


            // Acelera o personagem
            float velocidadeHorizontal = (direcao == EstadoPersonagem.DirecaoSegurada.Direita ? AcrescimoVelocidadeHorizontal : -AcrescimoVelocidadeHorizontal);
            personagem.Velocidade = new Vector2(personagem.Velocidade.X + velocidadeHorizontal, personagem.Velocidade.Y);
        }
    }
}
