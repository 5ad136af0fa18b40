using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    /// <summary>
    /// Representa o estado de a Personagem estar realizando a ação Especial 1 em pé.
    /// </summary>
    public class EstadoEspecial1EmPeHit2 : EstadoPersonagem
    {
        /// <summary>
        /// Impulse and gravity for the jump, applied together at FrameImpulso.
        /// </summary>
        private float Gravidade => Constantes.LucyB.Float("Especial1EmPeHit2.Gravidade");
        private float ImpulsoHorizontal => Constantes.LucyB.Float("Especial1EmPeHit2.ImpulsoHorizontal");
        private float ImpulsoVertical => Constantes.LucyB.Float("Especial1EmPeHit2.ImpulsoVertical");
        private int PrimeiroFrameCancel => Constantes.LucyB.Int("Especial1EmPeHit2.PrimeiroFrameCancel");
        private int UltimoFrameCancel => Constantes.LucyB.Int("Especial1EmPeHit2.UltimoFrameCancel");
        private int FrameImpulso => Constantes.LucyB.Int("Especial1EmPeHit2.FrameImpulso");

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoEspecial1EmPeHit2"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoEspecial1EmPeHit2(Personagem personagem)
            : base(
                "Especial1EmPeHit2",
                "XEspecial01Hit2",
                personagem)
        {
            // Set in the constructor, so both flags hold for every use of this instance.
            this.Especial = true;
            this.CancelamentoGratis = true;
        }

        /// <summary>
        /// Obtém um valor se o Estado está em ataque.
        /// </summary>
        public override bool DeAtaque => true;

        /// <summary>
        /// Retorna se a Player pode cancelar a animação em determinado frame.
        /// </summary>
        /// <param name="frame">O frame.</param>
        /// <returns>True se a Player pode cancelar a animação em determinado frame, False, caso contrário.</returns>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. With 3 and 7, frames 4 to 6 can cancel.
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }

        /// <summary>
        /// Gera uma coleção de Ids das próximas possíveis ações do Estado.
        /// </summary>
        /// <returns>Coleção de ids das próximas possíveis  ações do Estado.</returns>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // This hit only chains into Especial1EmPeHit3.
            return new List<string> { "Especial1EmPeHit3" };
        }

        /// <summary>
        /// Representa algo a ser realizado ao inicializar o estado.
        /// </summary>
        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
        }

        /// <summary>
        /// Chamado a cada frame enquanto o Estado está ativo.
        /// </summary>
        /// <param name="frameAtual">O frame Atual.</param>
        public override void Update(int frameAtual)
        {
            // EstaNoChao is cleared together with the impulse, so the personagem counts as
            // airborne from this frame.
            if (frameAtual == this.FrameImpulso)
            {
                this.personagem.EstaNoChao = false;
                this.personagem.AplicarFisica(this.ImpulsoHorizontal, this.ImpulsoVertical, 0, 0, 0, this.Gravidade, true);

                this.telaLuta.InserirSpark(new Pulo(this.personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            // Physics step on every frame, including those before the impulse.
            this.personagem.AtualizarFisica();

            // Before FrameImpulso the personagem is still at floor height. Without the frame test,
            // the Y check alone would switch to Pousando at once.
            if (frameAtual < this.FrameImpulso || this.personagem.Posicao.Y < this.cenario.AlturaChao)
            {
                return;
            }

            this.personagem.ControladorEstados.TrocarEstado("Pousando", 1);
        }
    }
}
